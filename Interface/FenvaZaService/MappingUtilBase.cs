using MimeRia.Infrastructure.Interface.Services;

namespace FenvaZaService
{
    /// <summary>Base of the mapping helpers: the settings service and the maximum number.</summary>
    public class MappingUtilBase
    {
        protected ICutConfigService cf;
        protected int pMaxValueKey;
    }
}
