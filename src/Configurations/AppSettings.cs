namespace PELVAVIOAuthService.Configurations;

/// <summary>
/// The AppSettings configuration section, bound by the caller through IOptions.
/// </summary>
public class AppSettings
{
    /// <summary>
    /// Key for the column encryption set up by the data contexts.
    /// </summary>
    public string? DataEncryptionKey { get; set; }
}
