/*
 * State of a risk-map node, Activo or Inactivo, stored by name.
 */
namespace Peltafen.Compliance.RoModule.Parametrization
{
    public enum RoRiskMapNodeState
    {
        Activo,
        Inactivo
    }
}
