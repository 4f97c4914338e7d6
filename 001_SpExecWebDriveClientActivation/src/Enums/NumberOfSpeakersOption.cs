using Zentevik.GALNENIA.SpeechExec.Core.Attributes;
using SpExec.WebDrive.Client.Properties;

// ReSharper disable once CheckNamespace
namespace SpExec.WebDrive.Client.Activation.Enums
{
    /// <summary>
    /// Speaker number value for billing
    /// </summary>
    public enum NumberOfSpeakersOption
    {
        /// <summary>
        /// Always ask each user
        /// </summary>
        [LocalizableDescription(nameof(Resources.TSNumberOfSpeakersOptionAlwaysAsk), typeof(Resources))]
        AlwaysAsk = 0,

        /// <summary>
        /// Start with one speaker
        /// </summary>
        [LocalizableDescription(nameof(Resources.TSNumberOfSpeakersOptionOne), typeof(Resources))]
        One = 1,

        /// <summary>
        /// Start with two speakers
        /// </summary>
        [LocalizableDescription(nameof(Resources.TSNumberOfSpeakersOptionTwo), typeof(Resources))]
        Two = 2,

        /// <summary>
        /// Start with three speakers
        /// </summary>
        [LocalizableDescription(nameof(Resources.TSNumberOfSpeakersOptionThree), typeof(Resources))]
        Three = 3,

        /// <summary>
        /// Start with four & five speakers
        /// </summary>
        [LocalizableDescription(nameof(Resources.TSNumberOfSpeakersOptionFourToFive), typeof(Resources))]
        FourToFive = 4,

        /// <summary>
        /// Start with six and more speakers
        /// </summary>
        [LocalizableDescription(nameof(Resources.TSNumberOfSpeakersOptionSixAndMore), typeof(Resources))]
        SixAndMore = 5
    }
}
