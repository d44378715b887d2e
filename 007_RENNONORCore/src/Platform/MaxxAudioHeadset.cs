/*
 * Starts at Longbow = 1, so a zeroed value matches no member.
 */
namespace RENNONOR.Core.Platform {
    public enum MaxxAudioHeadset {
        Longbow = 1,
        Dagger,
        Unknown
    }
}
