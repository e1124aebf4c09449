using LordeZo;
using LordeZo.ViewModels;

namespace Utils.XF.Pages
{
    /// <summary>
    /// Every channel setter rebuilds Color from the other current channels, so changing one channel
    /// keeps the rest.
    /// </summary>
    public class ColorPageModel : BaseViewModel, IColorPageModel
    {
        RGBA _selectedColor;
        bool _alphaEnabled;

        public RGBA SelectedColor
        {
            set
            {
                _selectedColor = value;
                // Color changes along with the stored selection, so the sliders start from the
                // value passed in.
                Color = value;
            }
        }

        public int Red
        {
            get => Color.Red;
            set => Color = new RGBA(value, Green, Blue, Color.Alpha);
        }

        public int Green
        {
            get => Color.Green;
            set => Color = new RGBA(Red, value, Blue, Color.Alpha);
        }

        public int Blue
        {
            get => Color.Blue;
            set => Color = new RGBA(Red, Green, value, Color.Alpha);
        }

        public float Alpha
        {
            get => Color.Alpha / 255f;
            // Maps 0..1 back to a byte; for example 0.5 gives 127 because the cast truncates.
            set => Color = new RGBA(Red, Green, Blue, (byte)(value * 255));
        }

        public bool AlphaEnabled
        {
            set
            {
                _alphaEnabled = value;
                // Resets the color to grey with alpha 0 and throws away any color set earlier, so
                // this must be set before SelectedColor.
                Color = new RGBA(200, 200, 200, 0);
            }
        }
    }
}
