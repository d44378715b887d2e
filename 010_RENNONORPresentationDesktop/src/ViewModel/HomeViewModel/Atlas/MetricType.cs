/*
 * Length units, with centimetres as 0 and inches as 1.
 */
namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas
{
    public enum MetricType
    {
        cm = 0,
        inch = 1
    }
}
