/*
 * Builds an NSMutableAttributedString through BaseBuilder. Each Text call hands AddItem an action
 * that assigns the builder's Item a new string, plain or made from text and attributes supplied by
 * a callback.
 */
using CoreGraphics;
using Foundation;
using UIKit;

namespace Utils
{
    public class NSAttributedStringBuilder : BaseBuilder<NSAttributedStringBuilder, NSMutableAttributedString>
    {
        /// <summary>
        /// Passes an identity callback that returns its argument unchanged.
        /// </summary>
        public NSAttributedStringBuilder() : this(l => l) { }
        public NSAttributedStringBuilder(AddItemCallback<NSAttributedStringBuilder, NSMutableAttributedString> editCallback) : base(editCallback) { }
        public NSAttributedStringBuilder(NSAttributedStringBuilder model, AddItemCallback<NSAttributedStringBuilder, NSMutableAttributedString> editCallback) : base(model, editCallback) { }


        public NSAttributedStringBuilder Text(string text) => AddItem(b => b.Item = new NSMutableAttributedString(text));
        /// <summary>
        /// The callback runs inside the action, not when Text is called, and both tuple parts go to
        /// the string's constructor.
        /// </summary>
        public NSAttributedStringBuilder Text(AttributeCallback text) => AddItem(b =>
        {
            var x = text();
            b.Item = new NSMutableAttributedString(x.Item1, x.Item2);
        });

    }
}
