/* Stand-in for Messenger's msnmsgr.exe, which can't be had here. It holds the Flash class id in its
 * data, as Messenger does, and keeps running until it is killed, so the patcher has a running
 * Messenger to end and a file to revive. Build it as msnmsgr.exe: gcc -o msnmsgr.exe msnmsgr.c */
#include <unistd.h>

const unsigned char flash_class_id[16] = { 0x6E, 0xDB, 0x7C, 0xD2, 0x6D, 0xAE, 0xCF, 0x11,
                                           0x96, 0xB8, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00 };

int main(void)
{
    for (;;)
        pause();
}
