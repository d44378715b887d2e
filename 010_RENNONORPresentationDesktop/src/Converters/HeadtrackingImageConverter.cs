/*
 * Builds the image path for a head-tracking position picture from two parts: a folder and file
 * prefix chosen by the HeadtrackingPreset mode, and a file name chosen by the bound HeadtrackSide.
 * Every result, fallbacks included, has the form root/prefix_file, so preset MUSIC with Left_Low
 * gives "Assets/Headtracking/Music/img_music_left_low.png". The preset is a plain property read on
 * each call, so it must be set before the binding converts, and a later change affects only later
 * conversions.
 */
using System;
using System.Globalization;

using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;

using Xamarin.Forms;
using RENNONOR.Core.Products.Atlas;

namespace RENNONOR.Presentation.Desktop.Converters
{
    public class HeadtrackingImageConverter : IValueConverter
    {
        /// <summary>
        /// Selects the image set: MOVIE and MUSIC have their own folders, and GAME or any other
        /// value uses the Game folder.
        /// </summary>
        public NX_MODE HeadtrackingPreset { get; set; }

        /// <summary>
        /// Relative root shared by every returned path; the preset prefix and an underscore go
        /// between it and the file name.
        /// </summary>
        private string _preAssetsRoot = "Assets/Headtracking";

        /// <summary>
        /// File name suffixes, one per HeadtrackSide; Front and the fallback cases share _front.
        /// </summary>
        private string _leftTop = "left_top.png";
        private string _leftTopMiddle = "left_top_middle.png";
        private string _leftMiddleTop = "left_middle_top.png";
        private string _leftMiddle = "left_middle.png";
        private string _leftLow = "left_low.png";

        private string _top = "top.png";

        private string _front = "front.png";

        private string _off = "off.png";

        private string _rightTop = "right_top.png";
        private string _rightTopMiddle = "right_top_middle.png";
        private string _rightMiddleTop = "right_middle_top.png";
        private string _rightMiddle = "right_middle.png";
        private string _rightLow = "right_low.png";

        /// <summary>
        /// Each case joins the root, the preset prefix and one suffix, so adding a side needs both
        /// a field and a case here.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value shows the front picture instead of reaching the cast below.
            if (value == null)
            {
                return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _front;
            }

            // The cast unboxes the value, so it must arrive as a HeadtrackSide rather than as its
            // name.
            switch ((HeadtrackSide)value)
            {
                case HeadtrackSide.Left_Low:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _leftLow;
                    }
                case HeadtrackSide.Left_Middle:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _leftMiddle;
                    }
                case HeadtrackSide.Left_Middle_Top:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _leftMiddleTop;
                    }
                case HeadtrackSide.Left_Top_Middle:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _leftTopMiddle;
                    }
                case HeadtrackSide.Left_Top:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _leftTop;
                    }
                case HeadtrackSide.Top:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _top;
                    }
                case HeadtrackSide.Right_Top:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _rightTop;
                    }
                case HeadtrackSide.Right_Top_Middle:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _rightTopMiddle;
                    }
                case HeadtrackSide.Right_Middle_Top:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _rightMiddleTop;
                    }
                case HeadtrackSide.Right_Middle:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _rightMiddle;
                    }
                case HeadtrackSide.Right_Low:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _rightLow;
                    }
                case HeadtrackSide.Off:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _off;
                    }
                // Front, and any number outside the enum, land here and show the front picture.
                default:
                    {
                        return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _front;
                    }
            }
        }

        /// <summary>
        /// Returns the front picture path whatever the input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return _preAssetsRoot + "/" + PresetToStringForImagePath() + "_" + _front;
        }

        /// <summary>
        /// Maps the preset to "Folder/img_folder"; the caller adds the underscore and the file
        /// suffix.
        /// </summary>
        private string PresetToStringForImagePath()
        {
            switch (HeadtrackingPreset)
            {
                case NX_MODE.MOVIE:
                    {
                        return "Movie/img_movie";
                    }

                case NX_MODE.MUSIC:
                    {
                        return "Music/img_music";
                    }

                case NX_MODE.GAME:
                default:
                    {
                        return "Game/img_game";
                    }
            }
        }
    }
}
