/*
 * Effectiveness result of a control execution, stored by member name.
 */
namespace Peltafen.Compliance.RoModule.Operational
{
    public enum RoEfectividad
    {
        Pendiente,
        Efectivo,
        NoEfectivo
    }
}
