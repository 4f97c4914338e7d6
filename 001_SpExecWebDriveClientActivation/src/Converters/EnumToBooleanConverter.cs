using System;
using System.Globalization;
using System.Windows.Data;

namespace SpExec.WebDrive.Client.Activation.Converters
{
    /// <summary>
    /// True when the enum value is the one the parameter names; setting true selects that value
    /// (a tab's IsSelected bound to the selected page).
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.Equals(Enum.Parse(value.GetType(), (string)parameter));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true.Equals(value) ? Enum.Parse(targetType, (string)parameter) : Binding.DoNothing;
        }
    }
}
