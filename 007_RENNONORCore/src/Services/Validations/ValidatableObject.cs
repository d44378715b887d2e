/*
 * A bindable wrapper that runs a list of validation rules against a value. It publishes the
 * failing rules' messages in Errors and the overall result in IsValid.
 */
using System.Collections.Generic;
using System.Linq;

namespace RENNONOR.Core.Services.Validations
{
    public class ValidatableObject<T> : Xamarin.Forms.BindableObject, IValidity
    {
        private readonly List<IValidationRule<T>> _validations;

        private List<string> _errors;
        private bool _isValid;

        public List<IValidationRule<T>> Validations
        {
            get
            {
                return _validations;
            }
        }

        public List<string> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
                OnPropertyChanged(nameof(Errors));
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public ValidatableObject()
        {
            // Reports valid with no errors until Validate is first called.
            _isValid = true;
            _errors = new List<string>();
            _validations = new List<IValidationRule<T>>();
        }



        public bool Validate(T value)
        {
            Errors.Clear();
            // The query is lazy: ToList runs each rule's Check exactly once. With no rules, Errors
            // is empty and the value is valid.
            IEnumerable<string> errors = _validations.Where(v => !v.Check(value))
                .Select(v => v.ValidationMessage);
            // The Errors setter swaps in a new list and raises the change. IsValid is set after
            // it, so it is computed from the new errors.
            Errors = errors.ToList();
            IsValid = !Errors.Any();
            return IsValid;
        }
    }


}
