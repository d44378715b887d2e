using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RENNONOR.Core.Products
{
    /// <summary>
    /// One entry of a selectable list (presets, button functions, colours...). Type holds the
    /// value the entry stands for; title and subtitle entries only head a group. Every property
    /// raises PropertyChanged, so a list bound to these entries follows selection and edit state.
    /// Two entries are equal when their Type, Id and Name are equal.
    /// </summary>
    public class Option<T> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        T _type;
        string _name;
        byte _id;
        bool _isSelected;
        bool _canBeDeleted;
        bool _canBeEdited;
        bool _isTitle;
        bool _isSubtitle;
        bool _isLastItem;
        bool _isInEditMode;
        bool _isEmptyItem;
        bool _isUnsavedItem;
        bool _hideItem;

        public Option()
        {
        }

        public Option(T type)
        {
            _type = type;
        }

        public T Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        /// <summary>
        /// A byte key for entries the Type alone does not tell apart, such as a custom preset's
        /// name key.
        /// </summary>
        public byte Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool CanBeDeleted
        {
            get => _canBeDeleted;
            set => SetProperty(ref _canBeDeleted, value);
        }

        public bool CanBeEdited
        {
            get => _canBeEdited;
            set => SetProperty(ref _canBeEdited, value);
        }

        public bool IsTitle
        {
            get => _isTitle;
            set => SetProperty(ref _isTitle, value);
        }

        public bool IsSubtitle
        {
            get => _isSubtitle;
            set => SetProperty(ref _isSubtitle, value);
        }

        public bool IsLastItem
        {
            get => _isLastItem;
            set => SetProperty(ref _isLastItem, value);
        }

        public bool IsInEditMode
        {
            get => _isInEditMode;
            set => SetProperty(ref _isInEditMode, value);
        }

        /// <summary>
        /// A blank filler row of a drop-down list; it cannot be picked.
        /// </summary>
        public bool IsEmptyItem
        {
            get => _isEmptyItem;
            set => SetProperty(ref _isEmptyItem, value);
        }

        /// <summary>
        /// The entry that stands for a curve not saved yet (shown in italics).
        /// </summary>
        public bool IsUnsavedItem
        {
            get => _isUnsavedItem;
            set => SetProperty(ref _isUnsavedItem, value);
        }

        /// <summary>
        /// An entry kept in the list but not shown (the drop-down and toggle templates collapse it).
        /// </summary>
        public bool HideItem
        {
            get => _hideItem;
            set => SetProperty(ref _hideItem, value);
        }

        void SetProperty<TValue>(ref TValue field, TValue value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<TValue>.Default.Equals(field, value))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override bool Equals(object obj)
        {
            return obj is Option<T> other &&
                   EqualityComparer<T>.Default.Equals(Type, other.Type) &&
                   Id == other.Id &&
                   Name == other.Name;
        }

        /// <summary>
        /// Built from Id only, since Type and Name may change while the entry sits in a list.
        /// </summary>
        public override int GetHashCode() => Id;
    }
}
