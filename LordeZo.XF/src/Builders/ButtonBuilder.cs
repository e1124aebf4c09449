/*
 * Adds no members; closes BaseViewBuilder over itself and Button.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;

namespace LordeZo.XF.Builders
{
    public class ButtonBuilder : BaseViewBuilder<ButtonBuilder, Button>
    {
    }
}
