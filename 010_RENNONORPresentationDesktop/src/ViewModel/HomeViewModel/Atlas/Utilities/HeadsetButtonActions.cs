/*
 * Backs a picker for the function assigned to a headset button. It turns the button functions the
 * LongbowTXProduct lists into byte-typed options and tracks the selected one in Mode.
 * SetFunctionList fills FunctionList once, after the product is supplied through the constructor
 * or Start. Choosing an option goes through the FunctionMode setter to OnFunctionChanged, which
 * updates Mode only when the value differs. No code here writes the choice to the product.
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
    public class HeadsetButtonActions : NotifyPropertyChanged, IModeListener<REMAPPABLE_BUTTON_FUNCTION>, ILifecycleObject
    {
        REMAPPABLE_BUTTON_FUNCTION _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;

        public LongbowTXProduct LongbowTXProduct { get; set; }
        public HeadsetButtonActions(LongbowTXProduct product)
        {
            LongbowTXProduct = product;
        }

        public HeadsetButtonActions() { }

        public void Start(Product product)
        {
            // A product of another type leaves the property null, and SetFunctionList then returns
            // without building a list.
            LongbowTXProduct = product as LongbowTXProduct;
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        /// <summary>
        /// Options keep the order of the product's list. An empty list gives an empty collection.
        /// </summary>
        ObservableCollection<Option<byte>> AddAllRemappableButtonFunctions(List<REMAPPABLE_BUTTON_FUNCTION> list)
        {
            var remappableButtonFunctions =
                new ObservableCollection<Option<byte>>();
            foreach (REMAPPABLE_BUTTON_FUNCTION item in list)
            {
                Option<byte> remappableButtonFunction = CreateRemappableButtonFunction(item);
                remappableButtonFunctions.Add(remappableButtonFunction);
            }
            return remappableButtonFunctions;
        }

        /// <summary>
        /// Id and Type both hold the enum's numeric value. Name comes from the FriendlyName
        /// extension, which gives an empty string for functions it does not map.
        /// </summary>
        Option<byte> CreateRemappableButtonFunction(REMAPPABLE_BUTTON_FUNCTION item)
        {
            Option<byte> op = new Option<byte>() { Type = (byte)item, Name = item.FriendlyName(), Id = (byte)item, CanBeDeleted = false };
            return op;
        }

        public REMAPPABLE_BUTTON_FUNCTION Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                // When reached through OnFunctionChanged, this fires only for a value that differs
                // from the current one.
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

                // Casting Type back recovers the enum member because
                // CreateRemappableButtonFunction stored it there. A null value throws when Type is
                // read.
                OnFunctionChanged((REMAPPABLE_BUTTON_FUNCTION)value.Type);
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

        public void OnFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function)
        {
            // Mode starts at the enum's default value. Choosing that value first leaves Mode
            // unchanged and raises no Mode notification.
            if (Mode == function) return;
            Mode = function;
        }

        public void OnFunctionChanged(Option<REMAPPABLE_BUTTON_FUNCTION> function)
        {
            OnFunctionChanged(function.Type);
        }

        public void SetFunctionList()
        {
            if (LongbowTXProduct == null) return;
            List<REMAPPABLE_BUTTON_FUNCTION> modesList = LongbowTXProduct.AllRemappableButtonFunctions;
            // The collection is built once. Later calls keep it even if the product now lists
            // other functions.
            if (FunctionList != null) return;
            FunctionList = AddAllRemappableButtonFunctions(modesList);
        }

        public void InitFunctionMode()
        {
            try
            {
                if (LongbowTXProduct == null) return;
            }
            catch (InvalidOperationException)
            {
                FunctionMode = CreateRemappableButtonFunction((REMAPPABLE_BUTTON_FUNCTION)FunctionList[0].Type);
            }
        }
    }
}
