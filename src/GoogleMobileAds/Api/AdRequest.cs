using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// What an ad load asks for; the test devices get test ads.
    /// </summary>
    public class AdRequest
    {
        private AdRequest(Builder builder)
        {
            TestDevices = new List<string>(builder.TestDevices);
        }

        public List<string> TestDevices { get; private set; }

        /// <summary>
        /// Collects the request's settings, then builds it.
        /// </summary>
        public class Builder
        {
            internal List<string> TestDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                TestDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(this);
            }
        }
    }
}
