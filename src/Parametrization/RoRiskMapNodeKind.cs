/*
 * Kind of risk-map node; the map node roots the tree.
 */
namespace Peltafen.Compliance.RoModule.Parametrization
{
    public enum RoRiskMapNodeKind
    {
        Mapa,
        Categoria,
        Riesgo
    }
}
