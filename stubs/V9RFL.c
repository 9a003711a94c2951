/* Stand-in of the maker's V9RFL DLL and the V9 USB issuer with one T57 card on it.
   The card is the file T57.card in the current folder: no file is no card,
   an empty file a card with no password, 4 bytes the card's password. */
#include <stdio.h>
#include <string.h>

static unsigned char pwd[4];

static long readPwd(unsigned char *p)
{
    FILE *f = fopen("T57.card", "rb");
    if (!f) return -1;
    long n = fread(p, 1, 4, f);
    fclose(f);
    return n;
}

static void writePwd(int n)
{
    FILE *f = fopen("T57.card", "wb");
    fwrite(pwd, 1, n, f);
    fclose(f);
}

int initializeUSB(unsigned char device) { return 0; }

int DirectWriteUSB(unsigned char device, int len, unsigned char *cmd)
{
    unsigned char bcc = 0, card[4];
    if (len != 8 || cmd[0] != 0xAA) return 1;
    for (int i = 0; i < len; i++) bcc ^= cmd[i];
    if (bcc) return 1;
    memcpy(pwd, cmd + 3, 4);
    long n = readPwd(card);
    if (n == 0 || (n == 4 && !memcmp(card, pwd, 4))) {
        if (cmd[2] == 0x49) writePwd(4);
        if (cmd[2] == 0x94) writePwd(0);
    }
    return 0;
}

int ReadCard(unsigned char device, unsigned char *buf)
{
    unsigned char card[4];
    long n = readPwd(card);
    buf[0] = 0x55;
    buf[1] = n < 0 ? 0x01 : n == 0 ? 0x1D : 0x15;
    buf[2] = n == 4 && !memcmp(card, pwd, 4);
    return 0;
}
