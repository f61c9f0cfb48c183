/*
 * Holds a licence key string and returns it as LicenseKey; disposing releases nothing.
 */
using System.ComponentModel;

namespace eldefen.Common {

internal class landeRex : License {
    private string _key;
    public landeRex(string key) {
        this._key = key;
    }
    public override string LicenseKey {
        get { return _key; }
    }
    public override void Dispose() {}
}
}
