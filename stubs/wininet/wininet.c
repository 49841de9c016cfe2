/* Stand-in for Windows' wininet.dll, which these machines lack: only InternetQueryOption with
 * INTERNET_OPTION_CONNECTED_STATE (50), as Config.Globals.IsOffline asks it. The state comes from
 * the machine's network interfaces as getifaddrs sees them: 2 (disconnected) when no interface but
 * loopback is up and running, else 1 (connected). Mono loads it for "wininet.dll" as
 * libwininet.so from the folder of the program that loads the add-in. */
#include <ifaddrs.h>
#include <net/if.h>
#include <string.h>

#define INTERNET_OPTION_CONNECTED_STATE 50
#define INTERNET_STATE_CONNECTED 1
#define INTERNET_STATE_DISCONNECTED 2

static int connected(void)
{
    struct ifaddrs *list, *ifa;
    int found = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (ifa = list; ifa != NULL; ifa = ifa->ifa_next) {
        unsigned int up = IFF_UP | IFF_RUNNING;
        if ((ifa->ifa_flags & up) == up && !(ifa->ifa_flags & IFF_LOOPBACK))
            found = 1;
    }
    freeifaddrs(list);
    return found;
}

int InternetQueryOption(void *hInternet, unsigned int dwOption, void *lpBuffer, int *lpdwBufferLength)
{
    unsigned int state;
    if (hInternet != NULL || dwOption != INTERNET_OPTION_CONNECTED_STATE
        || lpBuffer == NULL || lpdwBufferLength == NULL || *lpdwBufferLength < (int)sizeof(state))
        return 0;
    state = connected() ? INTERNET_STATE_CONNECTED : INTERNET_STATE_DISCONNECTED;
    memcpy(lpBuffer, &state, sizeof(state));
    *lpdwBufferLength = sizeof(state);
    return 1;
}
