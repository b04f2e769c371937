using Xunit;

namespace Tests
{
    /// <summary>Tests that show windows or share the settings file run one after another.</summary>
    [CollectionDefinition("desktop", DisableParallelization = true)]
    public class DesktopCollection { }
}
