using System;

namespace GoogleMobileAds.Api
{
    // Base class of an EventArgs object that contains an error message.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // Get the load error message.
        public string Message { get; set; }
    }
}
