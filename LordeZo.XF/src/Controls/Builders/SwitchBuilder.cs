/*
 * Builder for the Xamarin.Forms Switch control, on the view builder base.
 */
using LordeZo.XF.Builders.BaseBuilders;
using Xamarin.Forms;


namespace LordeZo.XF.Controls.Builders
{
    public class SwitchBuilder : BaseViewBuilder<SwitchBuilder, Switch>
	{
        public SwitchBuilder()
		{
        }
	}
}
