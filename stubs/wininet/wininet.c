/* Stand-in replacement for wininet.dll (not the real library), written for this project: the one
   function FormMain imports, answered from the machine's network interfaces. Connected when an
   interface that is not loopback is up; *desc is set to 0x02 (LAN) then, else 0. */
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(int *desc, int reserved)
{
    struct ifaddrs *list, *i;
    int up = 0;
    (void)reserved;
    if (getifaddrs(&list) == 0)
    {
        for (i = list; i; i = i->ifa_next)
        {
            if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
            {
                up = 1;
            }
        }
        freeifaddrs(list);
    }
    if (desc)
    {
        *desc = up ? 2 : 0;
    }
    return up;
}
