/*
 * Backs a picker for the function assigned to the headset wheel. It builds byte-typed options from
 * the encoder functions the LongbowTXProduct lists and records the selected one in Mode.
 * SetFunctionList fills FunctionList once, after the product is supplied by the constructor or
 * Start. Setting FunctionMode notifies the view and, when a product is present, passes the choice
 * on to OnFunctionChanged. No code here writes the choice to the product.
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
    public class HeadsetWheelActions : NotifyPropertyChanged, IModeListener<REMAPPABLE_ENCODER_FUNCTION>, ILifecycleObject
    {
        REMAPPABLE_ENCODER_FUNCTION _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;

        public LongbowTXProduct LongbowTXProduct { get; set; }
        public HeadsetWheelActions(LongbowTXProduct product)
        {
            LongbowTXProduct = product;
        }

        public HeadsetWheelActions() { }

        public void Start(Product product)
        {
            // A product of another type leaves the property null. SetFunctionList then builds
            // nothing, and FunctionMode stops forwarding choices.
            LongbowTXProduct = product as LongbowTXProduct;
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        ObservableCollection<Option<byte>> AddAllRemappableEncoderFunctions(List<REMAPPABLE_ENCODER_FUNCTION> list)
        {
            var remappableEncoderFunctions =
                new ObservableCollection<Option<byte>>();
            foreach (REMAPPABLE_ENCODER_FUNCTION item in list)
            {
                Option<byte> remappableEncoderFunction = CreateRemappableEncoderFunction(item);
                remappableEncoderFunctions.Add(remappableEncoderFunction);
            }
            return remappableEncoderFunctions;
        }

        /// <summary>
        /// Type and Id both carry the encoder function's numeric value. Name is blank for any
        /// function FriendlyName does not map.
        /// </summary>
        Option<byte> CreateRemappableEncoderFunction(REMAPPABLE_ENCODER_FUNCTION item)
        {
            Option<byte> op = new Option<byte>() { Type = (byte)item, Name = item.FriendlyName(), Id = (byte)item, CanBeDeleted = false };
            return op;
        }

        public REMAPPABLE_ENCODER_FUNCTION Mode
        {
            get { return _mode; }
            set
            {
                // This setter raises no notification, so only FunctionMode tells the view about a
                // change.
                _mode = value;
            }
        }

        public Option<byte> FunctionMode
        {
            get { return _functionMode; }
            set
            {
                _functionMode = value;
                OnPropertyChanged("FunctionMode");
                // The product check lets the view set a selection before a product is attached.
                // The option is then stored and announced, but Mode keeps its old value.
                if (LongbowTXProduct != null) OnFunctionChanged((REMAPPABLE_ENCODER_FUNCTION)value.Type);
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

        public void OnFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function)
        {
            // Mode starts at the enum's default value, so selecting that value first changes
            // nothing.
            if (Mode == function) return;
            Mode = function;
        }

        public void OnFunctionChanged(Option<REMAPPABLE_ENCODER_FUNCTION> function)
        {
            OnFunctionChanged(function.Type);
        }

        public void SetFunctionList()
        {
            if (LongbowTXProduct == null) return;
            List<REMAPPABLE_ENCODER_FUNCTION> modesList = LongbowTXProduct.AllRemappableEncoderFunctions;
            // Only the first call that finds a product builds the list. A null list from the
            // product makes the foreach throw.
            if (FunctionList != null) return;
            FunctionList = AddAllRemappableEncoderFunctions(modesList);
        }

        public void InitFunctionMode()
        {
            
        }
    }
}
