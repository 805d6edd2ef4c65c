// Stand-in for Com.ControlEx's ComboBoxItem (not served by any registry): a text/value pair shown by its Text.
namespace Com.ControlEx
{
    public class ComboBoxItem
    {
        public string Text { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
