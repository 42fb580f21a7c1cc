// Stand-in for the EntityFrameworkCore.EncryptColumn package, which NuGet does not serve here:
// only the members that CymeVan calls, plus the marker attribute that UseEncryption looks for.
using System.Security.Cryptography;
using System.Text;
using EntityFrameworkCore.EncryptColumn.Attribute;
using EntityFrameworkCore.EncryptColumn.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace EntityFrameworkCore.EncryptColumn.Attribute
{
    /// <summary>
    /// Marks a string property whose column holds the encrypted value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EncryptColumnAttribute : System.Attribute
    {
    }
}

namespace EntityFrameworkCore.EncryptColumn.Interfaces
{
    public interface IEncryptionProvider
    {
        string Encrypt(string dataToEncrypt);

        string Decrypt(string dataToDecrypt);
    }
}

namespace EntityFrameworkCore.EncryptColumn.Util
{
    /// <summary>
    /// AES with a 256-bit key hashed from the given text; each value gets a random IV, stored in
    /// front of the cipher text, and the whole is kept as Base64.
    /// </summary>
    public class GenerateEncryptionProvider : IEncryptionProvider
    {
        private readonly string _key;

        public GenerateEncryptionProvider(string key)
        {
            _key = key;
        }

        public string Encrypt(string dataToEncrypt)
        {
            using Aes aes = CreateAes();
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(dataToEncrypt), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        public string Decrypt(string dataToDecrypt)
        {
            using Aes aes = CreateAes();
            byte[] data = Convert.FromBase64String(dataToDecrypt);
            int ivLength = aes.BlockSize / 8;
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength)));
        }

        private Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(_key));
            return aes;
        }
    }
}

namespace EntityFrameworkCore.EncryptColumn.Extension
{
    public static class ModelBuilderExtension
    {
        /// <summary>
        /// Puts an encrypt-on-write, decrypt-on-read converter on every string property that
        /// carries EncryptColumnAttribute.
        /// </summary>
        public static void UseEncryption(this ModelBuilder modelBuilder, IEncryptionProvider encryptionProvider)
        {
            var converter = new ValueConverter<string, string>(
                v => encryptionProvider.Encrypt(v), v => encryptionProvider.Decrypt(v));
            foreach (var property in modelBuilder.Model.GetEntityTypes().SelectMany(e => e.GetProperties()))
            {
                if (property.ClrType == typeof(string)
                    && property.PropertyInfo?.IsDefined(typeof(EncryptColumnAttribute), true) == true)
                    property.SetValueConverter(converter);
            }
        }
    }
}
