/*
 * Operator display data; its account settings can be replaced only through SetAccountSettings.
 */
using System;

namespace Renvenor.Entrapass.Entities
{
	public class Operator
    {
        public AccountSettings AccountSettings { get; private set; }

        public String UserName { get; set; }
        
        public int WebDefaultColor { get; set; }
        
        public String WebLogoVersion { get; set; }

        public void SetAccountSettings(AccountSettings settings)
	    {
	        AccountSettings = settings;
	    }
    }
}
