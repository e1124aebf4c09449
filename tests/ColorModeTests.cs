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
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));

            // As the edit task page opens it.
            var page = DI.Resolve<IContainerHelper>().GetInstance<TaskDueDatePage>();
            navigation.PushAsync(page);

            Assert.Equal(Configuration.Shared.UserDarkColour.ToXFColor(), navigation.BarBackgroundColor);
        }
    }
}
