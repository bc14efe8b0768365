/* Stands in for InternetGetConnectedState of Windows' wininet.dll: the machine counts as connected
   when a network interface other than loopback is up and running with an IPv4 or IPv6 address.
   Flags: INTERNET_CONNECTION_LAN (0x02) when connected, INTERNET_CONNECTION_OFFLINE (0x20) when not. */
#include <ifaddrs.h>
#include <net/if.h>
#include <sys/socket.h>

int InternetGetConnectedState(int *flags, int reserved)
{
    (void)reserved;
    struct ifaddrs *list, *a;
    int up = 0;
    if (getifaddrs(&list) == 0) {
        for (a = list; a; a = a->ifa_next)
            if (a->ifa_addr && (a->ifa_addr->sa_family == AF_INET || a->ifa_addr->sa_family == AF_INET6) &&
                (a->ifa_flags & IFF_UP) && (a->ifa_flags & IFF_RUNNING) && !(a->ifa_flags & IFF_LOOPBACK))
                up = 1;
        freeifaddrs(list);
    }
    if (flags) *flags = up ? 0x02 : 0x20;
    return up;
}
