using System.Security.Cryptography;

namespace eldefen.Common.Library
{
}
