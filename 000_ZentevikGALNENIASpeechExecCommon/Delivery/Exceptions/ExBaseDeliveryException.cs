using System;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions
{
    /// <summary>
    /// Base of the delivery errors; its message is meant for the user.
    /// </summary>
    public partial class ExBaseDeliveryException : ExecBaseException
    {
        public ExBaseDeliveryException(string sMessage) : base(sMessage) { }

        public ExBaseDeliveryException(string sMessage, Exception inner) : base(sMessage, inner) { }
    }

    /// <summary>The settings of a delivery profile are missing or cannot be read.</summary>
    public partial class ExDeliverySettingsInvalid : ExBaseDeliveryException
    {
        public ExDeliverySettingsInvalid(string sMessage) : base(sMessage) { }

        public ExDeliverySettingsInvalid(string sMessage, Exception inner) : base(sMessage, inner) { }
    }

    /// <summary>The server cannot be reached or answered with an error.</summary>
    public partial class ExDeliveryServerError : ExBaseDeliveryException
    {
        public ExDeliveryServerError(string sMessage) : base(sMessage) { }

        public ExDeliveryServerError(string sMessage, Exception inner) : base(sMessage, inner) { }
    }

    /// <summary>The mail system of a profile is not available on this computer.</summary>
    public partial class ExDeliveryPlugInNotAvailable : ExBaseDeliveryException
    {
        public ExDeliveryPlugInNotAvailable(string sMessage) : base(sMessage) { }
    }
}
