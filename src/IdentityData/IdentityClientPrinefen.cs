using System.Runtime.CompilerServices;

namespace IdentityData
{
    internal static class IdentityClientPrinefen
    {
        /// <summary>
        /// Assigned only by the static constructor, which the runtime runs once before this field
        /// is first read.
        /// </summary>
        internal static readonly byte[] IdentityData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static IdentityClientPrinefen()
        {
            IdentityData = new byte[]
            {
                // IDENTITY_DATA_PLACEHOLDER: the producer's generated client identity bytes
            };
        }
    }
}
