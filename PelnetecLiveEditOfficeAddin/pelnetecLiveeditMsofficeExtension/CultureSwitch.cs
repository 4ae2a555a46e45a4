/*
 * Switches the current thread's CurrentCulture for the length of a using block and restores the
 * previous culture on Dispose. CurrentUICulture is not changed, so resource lookups keep their
 * language.
 */
using System;
using System.Globalization;
using System.Threading;

namespace pelnetecLiveeditMsofficeExtension
{
    public class CultureSwitch : IDisposable
    {
        readonly CultureInfo initialCulture;

        public CultureSwitch(String cultureString)
        {
            // Remember the initial culture 
            initialCulture = Thread.CurrentThread.CurrentCulture;

            // Replace it with a new one 
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureString);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = initialCulture;
        }

        #endregion
    }
}
