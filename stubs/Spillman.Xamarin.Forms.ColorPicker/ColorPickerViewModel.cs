// Stand-in for Spillman.Xamarin.Forms.ColorPicker.ColorPickerViewModel (the package is not served here):
// only the members RENNONOR uses (IsAlphaEnabled, Color and the PropertyChanged event). It holds the
// colour the picker shows; a change raises PropertyChanged, which RENNONOR's screen listens to. With
// alpha disabled the colour is kept opaque, as the package's picker offers no alpha then.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Spillman.Xamarin.Forms.ColorPicker
{
    public class ColorPickerViewModel : INotifyPropertyChanged
    {
        private Color _color = Color.White;
        private bool _isAlphaEnabled = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public Color Color
        {
            get => _color;
            set
            {
                Color color = IsAlphaEnabled ? value : new Color(value.R, value.G, value.B, 1);
                if (color == _color)
                {
                    return;
                }
                _color = color;
                OnPropertyChanged();
            }
        }

        public bool IsAlphaEnabled
        {
            get => _isAlphaEnabled;
            set
            {
                if (_isAlphaEnabled == value)
                {
                    return;
                }
                _isAlphaEnabled = value;
                OnPropertyChanged();
                if (!value && _color.A != 1)
                {
                    Color = _color;
                }
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
