/*
 * Marks an object that exposes a settable validity flag.
 */
namespace RENNONOR.Core.Services.Validations
{
    public interface IValidity
    {
        bool IsValid { get; set; }
    }
}
