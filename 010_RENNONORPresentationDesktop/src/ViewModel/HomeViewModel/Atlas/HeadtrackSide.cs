/*
 * Head-tracking positions from left through top to right, then Front and Off;
 * HeadtrackingImageConverter maps each to an image suffix, with Front reaching its default case.
 */
namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas
{
    public enum HeadtrackSide
    {
        Left_Top = 0,
        Left_Top_Middle = 1,
        Left_Middle_Top = 2,
        Left_Middle = 3,
        Left_Low = 4,
        Top = 5,
        Right_Top = 6,
        Right_Top_Middle = 7,
        Right_Middle_Top = 8,
        Right_Middle = 9,
        Right_Low = 10,
        Front = 11,
        Off = 12
    }
}
