/*
 * Strips every non-digit character from the attached Entry's text on each change, e.g. "12a3"
 * becomes "123". Empty or whitespace-only text is left as is.
 */
using System.Linq;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.Helpers
{
    public class NumericValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            // Assigning the filtered text raises TextChanged again, but the new text is all
            // digits, so it stops there.
            if (!string.IsNullOrWhiteSpace(args.NewTextValue) && !args.NewTextValue.All(char.IsDigit))
            {
                ((Entry)sender).Text = new string(args.NewTextValue.Where(char.IsDigit).ToArray());
            }
        }
    }
}
