namespace Xamarin.Forms.Core.FluentHandler
{
	public static class Fluent
	{
		/// <summary>
		/// Start-up hook of the fluent extensions; they are static extension methods and keep no state,
		/// so there is nothing to set up.
		/// </summary>
		public static class Register
		{
			public static void Run()
			{
			}
		}
	}
}
