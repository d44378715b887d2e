/*
 * Backs a picker for the automatic shut-off time. It turns the times the LongbowTXProduct lists
 * into byte-typed options, tracks the chosen one, and writes each choice back to the product. The
 * product comes from the constructor or Start. SetFunctionList then fills FunctionList once, and
 * InitFunctionMode selects the option for the product's current time. Every selection, whether
 * from the view or from InitFunctionMode, passes through the FunctionMode setter into
 * OnFunctionChanged, which updates Mode and the product's AutoShutoffTime.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Core.ViewModel;
using RENNONOR.Presentation.Desktop.Interfaces;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.View;

namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas.Utilities
{
    public class AutoShutOffActions : NotifyPropertyChanged, IModeListener<AUTO_SHUTOFF_TIME>, ILifecycleObject
    {
        AUTO_SHUTOFF_TIME _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;

        public LongbowTXProduct LongbowTXProduct { get; set; }
        public AutoShutOffActions (LongbowTXProduct product)
        {
            LongbowTXProduct = product;
        }

        public AutoShutOffActions() { }

        /// <summary>
        /// The as cast leaves the property null for a product of another type. SetFunctionList and
        /// InitFunctionMode then return early, but setting FunctionMode would throw once
        /// OnFunctionChanged dereferences it.
        /// </summary>
        public void Start(Product product)
        {
            LongbowTXProduct = product as LongbowTXProduct;
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        /// <summary>
        /// A null list makes the foreach throw. An empty list gives an empty collection and so an
        /// empty picker.
        /// </summary>
        ObservableCollection<Option<byte>> AddAllAutoShutOffTimeFunctions (List<AUTO_SHUTOFF_TIME> list)
        {
            var autoShutoffTimeFunctions =
                new ObservableCollection<Option<byte>>();
            foreach (AUTO_SHUTOFF_TIME item in list)
            {
                Option<byte> autoShutoffTimeMode = CreateAutoShutOffFunction(item);
                autoShutoffTimeFunctions.Add(autoShutoffTimeMode);
            }
            return autoShutoffTimeFunctions;
        }

        /// <summary>
        /// Type and Id both carry the enum's numeric value, so a member whose value is 2 yields
        /// Type 2 and Id 2, and FunctionMode casts Type back to the member. No option can be
        /// deleted.
        /// </summary>
        Option<byte> CreateAutoShutOffFunction(AUTO_SHUTOFF_TIME item)
        {
            Option<byte> op = new Option<byte>() { Type = (byte)item, Name = item.FriendlyName(), Id = (byte)item, CanBeDeleted = false };
            return op;
        }

        public AUTO_SHUTOFF_TIME Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                OnPropertyChanged("Mode");
            }
        }

        public Option<byte> FunctionMode
        {
            get { return _functionMode; }
            set
            {
                _functionMode = value;
                OnPropertyChanged("FunctionMode");

                // The value must not be null, since its Type is read here. Each assignment also
                // pushes the time to the product.
                OnFunctionChanged((AUTO_SHUTOFF_TIME)value.Type);
            }
        }

        public ObservableCollection<Option<byte>> FunctionList
        {
            get { return _functionList; }
            set
            {
                _functionList = value;
                OnPropertyChanged("FunctionList");
            }
        }

        /// <summary>
        /// Unlike the other pickers, this method has no equality guard. Every call writes to the
        /// product, including the write-back of the very value InitFunctionMode has just read.
        /// </summary>
        public void OnFunctionChanged(AUTO_SHUTOFF_TIME function)
        {
            Mode = function;
            LongbowTXProduct.AutoShutoffTime = function;
        }

        public void OnFunctionChanged(Option<AUTO_SHUTOFF_TIME> function)
        {
            OnFunctionChanged(function.Type);
        }

        public void SetFunctionList()
        {
            if (LongbowTXProduct == null) return;
            List<AUTO_SHUTOFF_TIME> modesList = LongbowTXProduct.AllAutoShutoffTimes;
            // The collection is built only on the first call that finds a product. Later calls
            // keep that first collection even if the product's list has changed since.
            if (FunctionList != null) return;
            FunctionList = AddAllAutoShutOffTimeFunctions(modesList);
        }

        public void InitFunctionMode()
        {
            try
            {
                if (LongbowTXProduct == null) return;
                FunctionMode = CreateAutoShutOffFunction(
                    LongbowTXProduct.AutoShutoffTime.Value);
            }
            catch (InvalidOperationException)
            {
                // This is reached when reading the product's current time throws
                // InvalidOperationException. The picker then shows DISABLED, and the setter also
                // writes DISABLED to the product.
                FunctionMode = CreateAutoShutOffFunction(AUTO_SHUTOFF_TIME.DISABLED);
            }
        }
    }
}
