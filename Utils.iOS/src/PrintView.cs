using Foundation;
using ObjCRuntime;
using UIKit;
using System.Drawing;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using LordeZo;

namespace Utils
{
	/// <summary>
	/// The image generator that renders the specified UIView
	/// </summary>
	public class PrintView : UIView
	{
		/// <summary>
		/// A view that draws the renderer's element, for turning it into an image or a printout.
		/// </summary>
		public PrintView(IVisualElementRenderer renderer) : base()
		{
			this._renderer = renderer;
		}
		
		[iOS.InsertLineNumbers]
		public override void LayoutSubviews()
		{
			// Render the view from the top left corner (unlike other draw tasks, where we render from the centre)
			var frame = this._renderer.Element.Bounds;
			
			foreach (var view in this._renderer.Element.LogicalChildren)
			{
				VisualElement visualElement = view as VisualElement;
				
				if (visualElement == null)
				{
					continue;
				}
				
				// Each visual child is laid out at the origin with the element's full size;
				// children that are not VisualElements are skipped.
				visualElement.Layout(new Xamarin.Forms.Rectangle(0, 0, frame.Width, frame.Height));
			}
			
			// Forces native layout at once, so the drawing that follows sees the new frames.
			foreach (var subview in this._renderer.ViewController.View.Subviews)
			{
				subview.LayoutIfNeeded();
			}
		}
		
		[iOS.InsertLineNumbers]
		public override void Draw(CoreGraphics.CGRect rect)
		{
			// Render the view from the top left corner (unlike other draw tasks, where we render from the centre)
			CoreGraphics.CGSize size = this._renderer.Element.Bounds.Size.ToSizeF();
			// Scales from the drawn rect to the element's bounds; for example, bounds 200x100
			// drawn into a 400x200 rect give a scale of 0.5.
			CoreGraphics.CGAffineTransform scale = CoreGraphics.CGAffineTransform.MakeScale(
				size.Width / rect.Size.Width, size.Height / rect.Size.Height);
			using (CoreGraphics.CGContext context = UIGraphics.GetCurrentContext())
			{
				context.ConcatCTM(scale);
				foreach (UIView view in this.Subviews)
				{
					view.Layer.RenderInContext(context);
				}
			}
		}
		
		private IVisualElementRenderer _renderer;
	}
}
