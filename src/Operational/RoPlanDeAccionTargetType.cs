/*
 * Which kind of record raised an action plan; stored by name.
 */
namespace Peltafen.Compliance.RoModule.Operational
{
    public enum RoPlanDeAccionTargetType
    {
        ControlEjecucion,
        RiskMapEvaluation
    }
}
