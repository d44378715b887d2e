/*
 * Maps a head orientation, given as heading and pitch, to a HeadtrackSide region by testing an
 * ordered chain of ranges and returning the first match. A heading within plus or minus the margin
 * counts as centred: it gives Top at high pitch and Front otherwise. Headings beyond the margin
 * are sorted into right or left, then into a pitch band. When no band fits, the caller's previous
 * side comes back unchanged, so the converter keeps no state between calls.
 */
using RENNONOR.Core.Products.Atlas;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;

namespace RENNONOR.Presentation.Desktop.ViewModel.HeadtrackingViewModel
{
    public class EulerAngleFrameConverter
    {
        /// <summary>
        /// A heading of 9 or above counts as right, and -9 or below as left. At exactly ±9 with a
        /// pitch of 8 or more, the Top check wins because it runs first.
        /// </summary>
        private int _headingErrorMargin = 9;

        /// <summary>
        /// Pitch bands are inclusive at both ends and shared by the right and left sides: top 5 to
        /// 8, top-middle 2 to 4, middle-top -1 to 0, middle -6 to -2, and low below -6.
        /// </summary>
        private int _pitchRightTop_LowMargin = 5;
        private int _pitchRightTop_TopMargin = 8;

        private int _pitchRightTopMiddle_LowMargin = 2;
        private int _pitchRightTopMiddle_TopMargin = 4;

        private int _pitchRightMiddleTop_LowMargin = -1;
        private int _pitchRightMiddleTop_TopMargin = 0;

        private int _pitchRightMiddle_LowMargin = -6;
        private int _pitchRightMiddle_TopMargin = -2;

        public HeadtrackSide ConvertToHeadtrackSide(EulerAngles newEulerAngles, HeadtrackSide previousHeadtrackSide)
        {
            // Top
            if (newEulerAngles.Heading >= -_headingErrorMargin && newEulerAngles.Heading <= _headingErrorMargin && newEulerAngles.Pitch >= _pitchRightTop_TopMargin)
            {
                return HeadtrackSide.Top;
            }
            // Right/Top
            else if (newEulerAngles.Heading >= _headingErrorMargin && newEulerAngles.Pitch >= _pitchRightTop_LowMargin && newEulerAngles.Pitch <= _pitchRightTop_TopMargin)
            {
                return HeadtrackSide.Right_Top;
            }
            // Right/Top_middle
            else if (newEulerAngles.Heading >= _headingErrorMargin && newEulerAngles.Pitch >= _pitchRightTopMiddle_LowMargin && newEulerAngles.Pitch <= _pitchRightTopMiddle_TopMargin)
            {
                return HeadtrackSide.Right_Top_Middle;
            }
            // Right/Middle_Top
            else if (newEulerAngles.Heading >= _headingErrorMargin && newEulerAngles.Pitch >= _pitchRightMiddleTop_LowMargin && newEulerAngles.Pitch <= _pitchRightMiddleTop_TopMargin)
            {
                return HeadtrackSide.Right_Middle_Top;
            }
            // Right/Middle
            else if (newEulerAngles.Heading >= _headingErrorMargin && newEulerAngles.Pitch >= _pitchRightMiddle_LowMargin && newEulerAngles.Pitch <= _pitchRightMiddle_TopMargin)
            {
                return HeadtrackSide.Right_Middle;
            }
            // Right/Low
            else if (newEulerAngles.Heading >= _headingErrorMargin && newEulerAngles.Pitch < _pitchRightMiddle_LowMargin)
            {
                return HeadtrackSide.Right_Low;
            }
            // Front
            else if (newEulerAngles.Heading >= -_headingErrorMargin && newEulerAngles.Heading <= _headingErrorMargin)
            {
                // Any centred heading not already classed as Top ends up here, whatever its pitch:
                // heading 0 with pitch 3 gives Front.
                return HeadtrackSide.Front;
            }
            // Left/Top
            else if (newEulerAngles.Heading <= -_headingErrorMargin && newEulerAngles.Pitch >= _pitchRightTop_LowMargin && newEulerAngles.Pitch <= _pitchRightTop_TopMargin)
            {
                return HeadtrackSide.Left_Top;
            }
            // Left/Top_middle
            else if (newEulerAngles.Heading <= -_headingErrorMargin && newEulerAngles.Pitch >= _pitchRightTopMiddle_LowMargin && newEulerAngles.Pitch <= _pitchRightTopMiddle_TopMargin)
            {
                return HeadtrackSide.Left_Top_Middle;
            }
            // Left/Middle_Top
            else if (newEulerAngles.Heading <= -_headingErrorMargin && newEulerAngles.Pitch >= _pitchRightMiddleTop_LowMargin && newEulerAngles.Pitch <= _pitchRightMiddleTop_TopMargin)
            {
                return HeadtrackSide.Left_Middle_Top;
            }
            // Left/Middle
            else if (newEulerAngles.Heading <= -_headingErrorMargin && newEulerAngles.Pitch >= _pitchRightMiddle_LowMargin && newEulerAngles.Pitch <= _pitchRightMiddle_TopMargin)
            {
                return HeadtrackSide.Left_Middle;
            }
            // Left/Low
            else if (newEulerAngles.Heading <= -_headingErrorMargin && newEulerAngles.Pitch < _pitchRightMiddle_LowMargin)
            {
                return HeadtrackSide.Left_Low;
            }

            // Reached for readings that fall between bands. For example, heading 20 with pitch 1
            // or with pitch 10 matches no right band and is not Front, so the previous side is
            // kept.
            return previousHeadtrackSide;
        }
    }
}
