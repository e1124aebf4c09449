/*
 * Satisfies the IGenericDialogHelper contract on iOS with Show(View) and Dismiss members that
 * perform no actions in this class.
 */
using System.Runtime.CompilerServices;
using Utils.Helpers;
using Utils.XF.Contracts;

using Autofac;
using Xamarin.Forms;


namespace Utils.Menu
{
	public class GenericDialogHelper : IGenericDialogHelper
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
        public void Show(View view)
        {
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public void Dismiss()
		{}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public GenericDialogHelper()
		{}
	}
}
