/*
 * View model for the colour picker dialog. Color is the working colour. Red, Green, Blue and Alpha
 * read from it, and setting one builds a new RGBA with just that channel replaced. Every Color
 * change raises notifications for all five properties, so bound channel controls move together.
 * SelectedColor seeds the working colour. AlphaEnabled overwrites it, so it must be set before
 * SelectedColor.
 */
using LordeZo;
using LordeZo.ViewModels;

namespace Utils.XF.Pages
{
    public class ColorPageModel : DialogViewModel, IColorPageModel
    {
        RGBA _selectedColor;
        bool _alphaEnabled;
        RGBA _color;

        /// <summary>
        /// The colour being edited; a change also tells the channels changed.
        /// </summary>
        public RGBA Color
        {
            get => _color;
            set => DoPropertyChanged(ref _color, value, nameof(Color), nameof(Red), nameof(Green), nameof(Blue), nameof(Alpha));
        }

        public RGBA SelectedColor
        {
            get => _selectedColor;
            set
            {
                _selectedColor = value;
                // Color is set through its property so the channel notifications fire, while
                // _selectedColor itself raises none.
                Color = value;
            }
        }

        public int Red
        {
            get => Color.R;
            // For example, Color (10, 20, 30, 0.5) with Red set to 255 becomes (255, 20, 30, 0.5).
            set => Color = new RGBA(value, Green, Blue, Color.Alpha);
        }

        public int Green
        {
            get => Color.G;
            set => Color = new RGBA(Red, value, Blue, Color.Alpha);
        }

        public int Blue
        {
            get => Color.B;
            set => Color = new RGBA(Red, Green, value, Color.Alpha);
        }

        public float Alpha
        {
            // Alpha runs from 0 to 1, as RGBA keeps it.
            get => Color.Alpha;
            set => Color = new RGBA(Red, Green, Blue, value);
        }

        public bool AlphaEnabled
        {
            set
            {
                _alphaEnabled = value;
                // Grey 200, 200, 200 with alpha 0 is written whatever value is passed, even false.
                Color = new RGBA(200, 200, 200, 0);
            }
        }
    }
}
