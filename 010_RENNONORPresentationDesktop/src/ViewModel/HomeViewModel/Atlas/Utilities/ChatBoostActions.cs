/*
 * Backs a chat boost mode picker for an AtlasProduct. It builds byte-typed options from the modes
 * the product lists, tracks the selected one, and writes a changed selection to the product's
 * ChatBoostMode. The product is set by the constructor or Start. SetFunctionList should run before
 * InitFunctionMode, because InitFunctionMode's fallback reads the first entry of FunctionList.
 * Selections pass through the FunctionMode setter into OnFunctionChanged, which skips the write
 * when the mode is unchanged.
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
    public class ChatBoostActions : NotifyPropertyChanged, IModeListener<CHAT_BOOST_MODE>, ILifecycleObject
    {
        CHAT_BOOST_MODE _mode;
        Option<byte> _functionMode;
        ObservableCollection<Option<byte>> _functionList;

        public AtlasProduct AtlasProduct { get; set; }
        public ChatBoostActions(AtlasProduct product)
        {
            AtlasProduct = product;
        }

        public ChatBoostActions() { }

        public void Start(Product product)
        {
            // A product of another type leaves the property null. SetFunctionList and
            // InitFunctionMode then do nothing, while a later FunctionMode assignment throws in
            // OnFunctionChanged.
            AtlasProduct = product as AtlasProduct;
        }

        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        ObservableCollection<Option<byte>> AddAllChatBoostFunctions(List<CHAT_BOOST_MODE> list)
        {
            var chatBoostModes = new ObservableCollection<Option<byte>>();
            foreach (CHAT_BOOST_MODE item in list)
            {
                Option<byte> chatBoostMode = CreateChatBoostAction(item);
                chatBoostModes.Add(chatBoostMode);
            }
            return chatBoostModes;
        }

        /// <summary>
        /// Id and Type both hold the mode's numeric value, which is how FunctionMode recovers the
        /// enum from a chosen option.
        /// </summary>
        Option<byte> CreateChatBoostAction(CHAT_BOOST_MODE item)
        {
            Option<byte> op = new Option<byte>() { Type = (byte)item, Name = item.FriendlyName(), Id = (byte)item, CanBeDeleted = false };
            return op;
        }

        public CHAT_BOOST_MODE Mode
        {
            get { return _mode; }
            // This setter raises no change notification. Mode serves as the last-applied value for
            // the guard in OnFunctionChanged.
            set
            {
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

                // A null value throws here when Type is read.
                OnFunctionChanged((CHAT_BOOST_MODE)value.Type);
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

        public void OnFunctionChanged(CHAT_BOOST_MODE function)
        {
            // Mode starts at the enum's default value. If the product's mode equals that value,
            // the first selection, as made by InitFunctionMode, writes nothing.
            if (Mode == function) return;
            Mode = function;
            AtlasProduct.ChatBoostMode = function;
        }

        public void OnFunctionChanged(Option<CHAT_BOOST_MODE> function)
        {
            OnFunctionChanged(function.Type);
        }

        public void SetFunctionList()
        {
            if (AtlasProduct == null) return;
            List<CHAT_BOOST_MODE> modesList = AtlasProduct.AllChatBoostModes;
            // Only the first call that finds a product builds the collection. A null modes list
            // would make the foreach throw.
            if (FunctionList != null) return;
            FunctionList = AddAllChatBoostFunctions(modesList);
        }

        public void InitFunctionMode()
        {
            try
            {
                if (AtlasProduct == null) return;
                FunctionMode = CreateChatBoostAction(AtlasProduct.ChatBoostMode);
            }
            catch (InvalidOperationException)
            {
                // Reached when reading ChatBoostMode throws InvalidOperationException.
                // FunctionList must already be filled and non-empty; otherwise this indexing
                // throws instead.
                FunctionMode = CreateChatBoostAction((CHAT_BOOST_MODE)FunctionList[0].Type);
            }
        }
    }
}
