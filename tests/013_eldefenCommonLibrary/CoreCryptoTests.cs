/*
 * Checks the Blowfish wrapper and the Checksum CRC routines against fixed expected values.
 * Blowfish must reproduce a known vector, round-trip text through uppercase hex, reject empty and
 * overlong keys, refuse to encrypt without a key, and fail to recover plaintext under a wrong key.
 * The CRC test requires every computation variant to agree on the standard check input
 * "123456789", and a one-character change must alter the result.
 */
using System;
using System.Text;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class CoreCryptoTests
    {
        [Fact]
        public void BlowfishMatchesThePublishedTestVectorAndRoundTrips()
        {
            var blowfish = new Blowfish();
            Assert.True(blowfish.KeyInit("abcdefghijklmnopqrstuvwxyz"));
            // Published Blowfish vector: this key, plaintext "BLOWFISH" -> 32 4E D0 FE F4 13 A2 03.
            byte[] cipher = blowfish.EncryptBytes(Encoding.ASCII.GetBytes("BLOWFISH"));
            Assert.Equal("324ED0FEF413A203", BitConverter.ToString(cipher, 0, 8).Replace("-", ""));
            // Eight bytes of input give sixteen bytes of output. Only the first block is compared
            // with the vector, while decryption must still return exactly the original eight
            // bytes.
            Assert.Equal(16, cipher.Length);
            Assert.Equal("BLOWFISH", Encoding.ASCII.GetString(blowfish.DecryptBytes(cipher)));

            // The ñ checks that a character outside ASCII survives the string round trip.
            string hex = blowfish.Encrypt("Señor Lee, 12 Oak Ave");
            Assert.Matches("^[0-9A-F]+$", hex);
            Assert.Equal("Señor Lee, 12 Oak Ave", blowfish.Decrypt(hex));
        }

        [Fact]
        public void BlowfishRejectsBadKeysAndWrongKeys()
        {
            var blowfish = new Blowfish();
            // Neither key is accepted, so this instance has no key and Encrypt must throw
            // InvalidOperationException.
            Assert.False(blowfish.KeyInit(""));
            Assert.False(blowfish.KeyInit(new string('k', 57)));
            Assert.Throws<InvalidOperationException>(() => blowfish.Encrypt("x"));

            Assert.True(blowfish.KeyInit("right key"));
            string hex = blowfish.Encrypt("customer 12345");
            var other = new Blowfish();
            other.KeyInit("wrong key");
            string result;
            // A wrong key may either throw CryptographicException or return other text. Both count
            // as a pass, and only the original plaintext would fail.
            try { result = other.Decrypt(hex); }
            catch (System.Security.Cryptography.CryptographicException) { result = null; }
            Assert.NotEqual("customer 12345", result);
        }

        [Fact]
        public void ChecksumsMatchTheStandardCheckValues()
        {
            byte[] check = Encoding.ASCII.GetBytes("123456789");
            var crc32 = new Checksum();
            // All five entry points of the default instance must give the same CRC-32.
            Assert.Equal(0xCBF43926UL, crc32.TableFast(check));
            Assert.Equal(0xCBF43926UL, crc32.Table(check));
            Assert.Equal(0xCBF43926UL, crc32.BitByBit(check));
            Assert.Equal(0xCBF43926UL, crc32.BitByBitFast(check));
            Assert.Equal(0xCBF43926UL, crc32.GetCRCFromString("123456789"));

            // The constructor argument selects the algorithm, and CRC16 and CRC_CCITT each have
            // their own check value. CalcCRCITT must give the CCITT value even when called on the
            // CRC-32 instance.
            Assert.Equal(0xBB3DUL, new Checksum(Checksum.CodeType.CRC16).TableFast(check));
            Assert.Equal(0x29B1UL, new Checksum(Checksum.CodeType.CRC_CCITT).BitByBit(check));
            Assert.Equal((ushort)0x29B1, crc32.CalcCRCITT(check));
            Assert.NotEqual(crc32.TableFast(check), crc32.TableFast(Encoding.ASCII.GetBytes("123456788")));
        }
    }
}
