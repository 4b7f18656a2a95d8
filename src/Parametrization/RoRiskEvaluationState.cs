/*
 * Evaluation state of a risk-map node, stored by member name.
 */
namespace Peltafen.Compliance.RoModule.Parametrization
{
    public enum RoRiskEvaluationState
    {
        Planificado,
        EnEvaluacion,
        Evaluado
    }
}
