/*
 * Rotates an advertisement image: between Start and Stop, a thread-pool timer fires every 15
 * seconds and advances an image number through 1..FallbackImageCount. ImageSource turns that
 * number into a resource path via FallbackImageSource, and each step raises its change
 * notification. Start and Stop lock the instance, so at most one timer exists.
 */
using System;
using System.ComponentModel;
using System.Threading;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace SpExec.WebDrive.Client.Advert
{
    /// <summary>Where an advertisement is shown.</summary>
    public enum SEADPlacementType
    {
        SpeechDriveSettings,
        ChangeUser
    }

    /// <summary>
    /// The advertisement panel of a page: while started it shows the placement's images in turn,
    /// the fallback images FallbackImageSource names with {0} = 1..FallbackImageCount.
    /// </summary>
    public partial class AdvertisementVM : ObservableObject
    {
        public const int FallbackImageCount = 2;
        private static readonly TimeSpan s_rotationInterval = TimeSpan.FromSeconds(15);
        private static readonly PropertyChangedEventArgs s_ImageSourceChangedArgs = CreateArgs<AdvertisementVM>(o => o.ImageSource);
        private static readonly PropertyChangedEventArgs s_IsVisibleChangedArgs = CreateArgs<AdvertisementVM>(o => o.IsVisible);
        private Timer _timer;
        private int _imageNumber;
        private bool _isVisible;

        public AdvertisementVM(SEADPlacementType placement)
        {
            Placement = placement;
        }

        public SEADPlacementType Placement { get; private set; }

        /// <summary>Pack URI of the fallback images, with {0} for the image number.</summary>
        public string FallbackImageSource { get; set; }

        /// <summary>
        /// Null before the first tick, while the number is still 0; with number 2 the {0} in
        /// FallbackImageSource becomes 2.
        /// </summary>
        public string ImageSource => _imageNumber == 0 ? null : string.Format(FallbackImageSource, _imageNumber);

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    RaisePropertyChanged(s_IsVisibleChangedArgs);
                }
            }
        }

        public void Start()
        {
            lock (this)
            {
                // A second Start keeps the running timer; due time zero shows the first image at
                // once.
                if (_timer == null)
                    _timer = new Timer(_ => ShowNextImage(), null, TimeSpan.Zero, s_rotationInterval);
            }
        }

        public void Stop()
        {
            lock (this)
            {
                // The image number is kept, so a restarted rotation goes on from the next image.
                _timer?.Dispose();
                _timer = null;
            }
        }

        private void ShowNextImage()
        {
            // Cycles 0→1, 1→2, 2→1 for a count of 2.
            _imageNumber = _imageNumber % FallbackImageCount + 1;
            // Raised on the timer's thread-pool thread, not the UI thread.
            RaisePropertyChanged(s_ImageSourceChangedArgs);
        }
    }
}
