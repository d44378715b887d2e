/*
 * Backs an NX mode picker for an AtlasProduct. It makes byte-typed options from the product's
 * AllNXModes, tracks the selected mode, and writes a changed mode to the product's NXMode. The
 * product comes from the constructor or Start. SetFunctionList should run before InitFunctionMode,
 * whose fallback reads FunctionList[0]. Every selection flows from the FunctionMode setter into
 * OnFunctionChanged.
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
    public class NXActions : NotifyPropertyChanged, IModeListener<NX_MODE>, ILifecycleObject
    {
        NX_MODE _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;

        public AtlasProduct AtlasProduct { get; set; }

        public NXActions(AtlasProduct product)
        {
            AtlasProduct = product;
        }

        public NXActions() { }

        public void Start(Product product)
        {
            // A product of another type leaves the property null. Setting FunctionMode afterwards
            // throws when OnFunctionChanged writes NXMode.
            AtlasProduct = product as AtlasProduct;
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        ObservableCollection<Option<byte>> AddAllNXFunctions(List<NX_MODE> list)
        {
            var NXFunctions =
                new ObservableCollection<Option<byte>>();
            foreach (var item in list)
            {
                Option<byte> NXFunction = CreateNXAction(item);
                NXFunctions.Add(NXFunction);
            }
            return NXFunctions;
        }

        /// <summary>
        /// Type and Id both carry the mode's numeric value, so FunctionMode can cast Type straight
        /// back to NX_MODE.
        /// </summary>
        Option<byte> CreateNXAction(NX_MODE item)
        {
            Option<byte> op = new Option<byte>() { Type = (byte)item, Name = item.FriendlyName(), Id = (byte)item, CanBeDeleted = false };
            return op;
        }

        public NX_MODE Mode
        {
            get { return _mode; }
            set
            {
                // This setter raises no notification. The field only feeds the equality guard in
                // OnFunctionChanged.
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
                OnFunctionChanged((NX_MODE)value.Type);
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

        public void OnFunctionChanged(NX_MODE function)
        {
            // Mode starts at the enum's default value. If the product already reports that value,
            // initialising the picker writes nothing back.
            if (Mode == function) return;
            Mode = function;
            AtlasProduct.NXMode = function;
        }

        public void OnFunctionChanged(Option<NX_MODE> function)
        {
            OnFunctionChanged(function.Type);
        }

        public void SetFunctionList()
        {
            if (AtlasProduct == null) return;
            List<NX_MODE> modesList = AtlasProduct.AllNXModes;
            if (FunctionList != null) return;
            // The list is created once. A second call keeps the existing collection.
            FunctionList = AddAllNXFunctions(modesList);
        }

        public void InitFunctionMode()
        {
            try
            {
                if (AtlasProduct == null) return;
                FunctionMode = CreateNXAction(AtlasProduct.NXMode);
            }
            catch (InvalidOperationException)
            {
                // Used when reading NXMode throws InvalidOperationException. This needs a filled,
                // non-empty FunctionList, or the indexing throws.
                FunctionMode = CreateNXAction((NX_MODE)FunctionList[0].Type);
            }
        }
    }
}
