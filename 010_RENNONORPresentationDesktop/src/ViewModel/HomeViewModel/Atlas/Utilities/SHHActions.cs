/*
 * Backs a picker for the SSH_MODE setting of an AtlasProduct. It builds byte-typed options from
 * AllSHHModes, tracks the chosen mode, and writes a changed mode to the product's SHHMode. The
 * product is set through the constructor or Start. Call SetFunctionList before InitFunctionMode,
 * because the fallback in InitFunctionMode reads the first list entry. Choices travel from the
 * FunctionMode setter through OnFunctionChanged.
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
    public class SHHActions : NotifyPropertyChanged, IModeListener<SSH_MODE>, ILifecycleObject
    {
        SSH_MODE _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;

        public AtlasProduct AtlasProduct { get; set; }

        public SHHActions(AtlasProduct product)
        {
            AtlasProduct = product;
        }

        public SHHActions() { }

        public void Start(Product product)
        {
            // A product of another type leaves the property null. A later FunctionMode assignment
            // would throw when OnFunctionChanged writes SHHMode.
            AtlasProduct = product as AtlasProduct;
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        ObservableCollection<Option<byte>> AddAllSHHFunctions(List<SSH_MODE> list)
        {
            var SSHFunctions =
                new ObservableCollection<Option<byte>>();
            foreach (SSH_MODE item in list)
            {
                Option<byte> SSHFunction = CreateSHHFunction(item);
                SSHFunctions.Add(SSHFunction);
            }
            return SSHFunctions;
        }

        /// <summary>
        /// Id and Type both hold the mode's numeric value. Name is blank for any mode FriendlyName
        /// does not map.
        /// </summary>
        Option<byte> CreateSHHFunction(SSH_MODE item)
        {
            Option<byte> op = new Option<byte>() { Type = (byte)item, Name = item.FriendlyName(), Id = (byte)item, CanBeDeleted = false };
            return op;
        }

        public SSH_MODE Mode
        {
            get { return _mode; }
            set
            {
                // This setter raises no notification. Mode only serves as the last-applied value
                // checked in OnFunctionChanged.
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
                // A null value throws when Type is read.
                OnFunctionChanged((SSH_MODE)value.Type);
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

        public void OnFunctionChanged(SSH_MODE function)
        {
            // Mode starts at the enum's default value. A first selection equal to it is not
            // written to the product.
            if (Mode == function) return;
            Mode = function;
            AtlasProduct.SHHMode = function;
        }

        public void OnFunctionChanged(Option<SSH_MODE> function)
        {
            OnFunctionChanged(function.Type);
        }

        public void SetFunctionList()
        {
            if (AtlasProduct == null) return;
            List<SSH_MODE> modesList = AtlasProduct.AllSHHModes;
            if (FunctionList != null) return;
            // Built once. Later calls return without rebuilding, even if the product's list has
            // changed.
            FunctionList = AddAllSHHFunctions(modesList);
        }

        public void InitFunctionMode()
        {
            try
            {
                if (AtlasProduct == null) return;
                FunctionMode = CreateSHHFunction(
                    AtlasProduct.SHHMode);
            }
            catch (InvalidOperationException)
            {
                // Reached when reading SHHMode throws InvalidOperationException. FunctionList must
                // already be filled and non-empty.
                FunctionMode = CreateSHHFunction((SSH_MODE)FunctionList[0].Type);
            }
        }
    }
}
