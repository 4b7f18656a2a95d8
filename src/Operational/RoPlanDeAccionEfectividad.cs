/*
 * Effectiveness result of an action plan, stored by member name.
 */
namespace Peltafen.Compliance.RoModule.Operational
{
    public enum RoPlanDeAccionEfectividad
    {
        Pendiente,
        Efectivo,
        NoEfectivo
    }
}
