/*
 * A rule that checks a value of T and carries a validation message.
 */
namespace RENNONOR.Core.Services.Validations
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }
        bool Check(T value);
    }
}
