using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.ViewModel;
using RENNONOR.Presentation.Desktop.Interfaces;

namespace RENNONOR.Presentation.Desktop.ViewModel.Utilities
{
    /// <summary>
    /// Shared part of the Halo drop-down actions (game, mic and SHH presets, auto shut-off, wheel
    /// and button functions): FunctionList holds the choices the product offers, FunctionMode the
    /// picked one, and a pick is written to the HaloProduct. Mode is what the headset reports; a
    /// report only moves the selection and is not written back.
    /// </summary>
    public abstract class HaloModeActions<T> : NotifyPropertyChanged, IModeListener<T>, ILifecycleObject where T : struct, Enum
    {
        T _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;

        public HaloProduct HaloProduct { get; set; }

        /// <summary>
        /// The choices the product offers, in the order they are listed.
        /// </summary>
        protected abstract IEnumerable<T> AllFunctions();

        protected abstract string FunctionName(T function);

        /// <summary>
        /// The value the product holds now (read after the load).
        /// </summary>
        protected abstract T CurrentFunction();

        /// <summary>
        /// Writes a pick to the product; the product sends it only when it differs.
        /// </summary>
        protected abstract void ApplyFunction(T function);

        /// <summary>
        /// A product that is not a HaloProduct leaves HaloProduct null and the list empty. The list
        /// of an earlier product is dropped, since another model offers other choices.
        /// </summary>
        public virtual void Start(Product product)
        {
            HaloProduct = product as HaloProduct;
            FunctionList = null;
        }

        public virtual void OnAppearing()
        {
        }

        public virtual void OnDisappearing()
        {
        }

        protected static byte ToByte(T function) => Convert.ToByte(function);

        protected static T FromByte(byte value) => (T)Enum.ToObject(typeof(T), value);

        /// <summary>
        /// Type and Id both hold the enum's byte value, so FunctionMode can cast Type back.
        /// </summary>
        protected virtual Option<byte> CreateFunction(T item)
        {
            return new Option<byte>() { Type = ToByte(item), Name = FunctionName(item), Id = ToByte(item), CanBeDeleted = false };
        }

        public T Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                OnPropertyChanged(nameof(Mode));

                // A value the list does not hold (e.g. a custom mic slot) is still shown by name.
                var option = FunctionList?.FirstOrDefault(item => item.Id == ToByte(value)) ?? CreateFunction(value);
                SelectFunction(option);
            }
        }

        /// <summary>
        /// Set by the drop-down when the user picks an entry; the pick is written to the product.
        /// </summary>
        public Option<byte> FunctionMode
        {
            get { return _functionMode; }
            set
            {
                _functionMode = value;
                OnPropertyChanged(nameof(FunctionMode));

                if (value == null || value.IsTitle)
                    return;

                OnFunctionChanged(FromByte(value.Type));
            }
        }

        public ObservableCollection<Option<byte>> FunctionList
        {
            get { return _functionList; }
            set
            {
                _functionList = value;
                OnPropertyChanged(nameof(FunctionList));
            }
        }

        public void OnFunctionChanged(T function)
        {
            Mode = function;

            if (HaloProduct == null)
                return;

            ApplyFunction(function);
        }

        public void OnFunctionChanged(Option<T> function)
        {
            OnFunctionChanged(function.Type);
        }

        /// <summary>
        /// Builds the list once per product.
        /// </summary>
        public void SetFunctionList()
        {
            if (HaloProduct == null) return;
            if (FunctionList != null) return;

            FunctionList = new ObservableCollection<Option<byte>>(AllFunctions().Select(CreateFunction));
        }

        /// <summary>
        /// Shows the product's current value without writing it back.
        /// </summary>
        public void InitFunctionMode()
        {
            if (HaloProduct == null) return;

            Mode = CurrentFunction();
        }

        /// <summary>
        /// Marks the shown entry as selected in the list and raises FunctionMode for the
        /// drop-down, without the write that a user's pick makes.
        /// </summary>
        void SelectFunction(Option<byte> option)
        {
            if (FunctionList != null)
            {
                foreach (var item in FunctionList)
                    item.IsSelected = item == option;
            }

            _functionMode = option;
            OnPropertyChanged(nameof(FunctionMode));
        }
    }
}
