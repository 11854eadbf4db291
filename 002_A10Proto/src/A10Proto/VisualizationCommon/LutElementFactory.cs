/*
 * Declares the interfaces through which render settings expose their pre-integration and gradient
 * settings.
 */
namespace A10Proto.VisualizationCommon
{
    interface IPreIntegrationRenderer
    {
        PreIntegrationRenderSettings PreIntegrationSettings
        {
            get;
        }
    }

    interface IGradientRenderer
    {
        GradientRenderSettings GradientSettings
        {
            get;
        }
    }
}
