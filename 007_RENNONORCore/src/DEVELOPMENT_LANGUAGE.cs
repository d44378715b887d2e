/*
 * Language codes numbered implicitly by their order, from EN at 0 to KO at 7.
 */
namespace RENNONOR.Core
{
    public enum DEVELOPMENT_LANGUAGE
    {
        EN,
        FR,
        JA,
        ES,
        DE,
        IT,
        ZH,
        KO
    }
}
