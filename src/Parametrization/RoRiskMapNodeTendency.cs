/*
 * Three-member tendency enum; Sube is member zero, Estable the last.
 */
namespace Peltafen.Compliance.RoModule.Parametrization
{
    public enum RoRiskMapNodeTendency
    {
        Sube,
        Baja,
        Estable
    }
}
