/*
 * Tests check that the colour mode set through IColorModeHelper reaches the pages, the primary
 * page model, the shared Configuration and InternalSettings, and that it lasts into the next
 * launch. Tests that change the mode put the earlier one back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Allano.XF;
using LordeZo;
using LordeZo.Helpers;
using Reminders.Standard.XF.Pages;
using Utils;
using Utils.Standard.Container;
using Utils.Standard.Enums;
using Utils.Standard.Settings;
using Utils.XF;
using Xunit;

namespace Tests
{
    public class ColorModeTests
    {
        [Fact]
        public void TheDueDatePageColoursTheBarWithTheTheme()
        {
            // Start returns the navigation page whose bar colour is checked.
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));

            // As the edit task page opens it.
            var page = DI.Resolve<IContainerHelper>().GetInstance<TaskDueDatePage>();
            // The push is not awaited; the bar colour is read at once.
            navigation.PushAsync(page);

            Assert.Equal(Configuration.Shared.UserDarkColour.ToXFColor(), navigation.BarBackgroundColor);
        }

        [Fact]
        public void AColourModeChangeReachesThePageModelAndTheSettings()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var helper = DI.Resolve<IColorModeHelper>();
            var model = DI.Resolve<IPrimaryPageModel>();
            // Kept so the finally block can restore it.
            var was = helper.ColorMode;
            var changed = new List<string>();
            ((INotifyPropertyChanged)model).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            try
            {
                helper.ColorMode = ColorMode.DarkMode;
                // Reloading the settings before the checks makes the InternalSettings assertion
                // read the stored value.
                DI.Resolve<IAppSettings>().Load();

                Assert.Contains(nameof(IPrimaryPageModel.ColorMode), changed);
                // The page model reports the mode with its own LightDarkMode type.
                Assert.Equal(LightDarkMode.DarkMode, model.ColorMode);
                Assert.Equal(ColorMode.DarkMode, Configuration.Shared.ColorMode);
                Assert.Equal(ColorMode.DarkMode, InternalSettings.ColorMode);
            }
            finally
            {
                helper.ColorMode = was;
            }
        }

        [Fact]
        public void TheNextLaunchStartsInTheModeChosen()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var was = DI.Resolve<IColorModeHelper>().ColorMode;
            DI.Resolve<IColorModeHelper>().ColorMode = ColorMode.DarkMode;
            // A new process starts with the shared mode and the settings at their defaults.
            BaseColorModeHelper.InternalColorMode = ColorMode.LightMode;
            InternalSettings.ColorMode = ColorMode.LightMode;

            // This second launch must read the stored dark choice back into the shared mode.
            StartTests.Start(typeof(myCalPRO.iOS.Application));

            Assert.Equal(ColorMode.DarkMode, Configuration.Shared.ColorMode);
            // Puts back the mode the test found.
            DI.Resolve<IColorModeHelper>().ColorMode = was;
        }
    }
}
