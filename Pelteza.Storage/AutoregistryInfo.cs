/*
 * Holds certificate details for display in a property grid. Every property sits in one
 * "Autoregistry" category and is marked ReadOnly(true), so a grid shows them without editing,
 * while code can still set them.
 */
using System.ComponentModel;
namespace Pelteza.Storage {
    public class AutoregistryInfo {
        
        [Category ("Autoregistry"), Description ("Certificate owner name"), ReadOnly (true)]  public string Name { get; set; } 
        [Category ("Autoregistry"), Description ("Certificate issuer"), ReadOnly (true)] public string Issuer { get; set; } 
        [Category ("Autoregistry"), Description ("Certificate"), ReadOnly (true)] 
        public string Certificate { get; set; } 
        
        
        [Category ("Autoregistry"), Description ("Certificate serial number"), ReadOnly (true)] public string Serial { get; set; } 
        /// <summary>
        /// Only a flag for whether a private key exists; no key material is held in this class.
        /// </summary>
        [Category ("Autoregistry"), Description ("Has certificate private key"),ReadOnly(true)] public bool PrivateKey { get; set; }
        [Category("Autoregistry"), Description("Private key container"), ReadOnly(true)] public string KeyFile { get; set; }
    }
}
