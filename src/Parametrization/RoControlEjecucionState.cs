/*
 * Execution state of a control; a new control reads Planificado.
 */
namespace Peltafen.Compliance.RoModule.Parametrization
{
    public enum RoControlEjecucionState
    {
        Planificado,
        EnEjecucion,
        Ejecutado
    }
}
