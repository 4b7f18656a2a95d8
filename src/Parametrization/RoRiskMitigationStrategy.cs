/*
 * Mitigation strategy chosen in a risk-map evaluation, stored by member name.
 */
namespace Peltafen.Compliance.RoModule.Parametrization
{
    public enum RoRiskMitigationStrategy
    {
        Aceptar,
        Mitigar,
        Transferir,
        Evitar
    }
}
