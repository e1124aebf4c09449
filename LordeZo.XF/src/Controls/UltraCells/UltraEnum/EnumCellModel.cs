/*
 * One row of the enum list: the enum value, its displayed caption, and whether it is the currently
 * chosen value.
 */
namespace LordeZo.XF.Controls.UltraCells.UltraEnum
{
	internal class EnumCellModel<T>
	{
		private T _value;
		private string _caption;
		private bool _selected;
		
		public T Value { get { return this._value; } set { this._value = value; } }
		public string Caption { get { return this._caption; } set { this._caption = value; } }
		public bool Selected { get { return this._selected; } set { this._selected = value; } }
	}
}
