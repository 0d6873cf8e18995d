/* Stand-in for the suite's licence key validator trial_orfo.dll (GUInit, OrfoSetupForm).
 * The real validator can't be had here, so this one refuses every key. */
#include <stdint.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

WINAPI uint32_t IsUserKeyValid(const uint16_t *keyFromUser)
{
    (void)keyFromUser;
    return 0;
}

WINAPI uint32_t GetKeyInfo(const uint16_t *keyFromUser, uint32_t infoType)
{
    (void)keyFromUser;
    (void)infoType;
    return 0;
}
