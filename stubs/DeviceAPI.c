/* Stand-in for the handheld reader's native DeviceAPI.dll; no device is driven.
 * Barcode2D_init opens scans.txt in the working folder (one code a line) and each
 * Barcode2D_scan reads its next line; SerialPortControl_Ex and SerialPortSwitch_Ex
 * append what they were asked to do to ports.txt. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static FILE *scans;

void Barcode2D_free(void)
{
    if (scans)
        fclose(scans);
    scans = NULL;
}

int Barcode2D_init(void)
{
    Barcode2D_free();
    scans = fopen("scans.txt", "rb");
    return scans != NULL;
}

int Barcode2D_scan(unsigned char *buffer, int length)
{
    char *line = NULL;
    size_t size = 0;
    ssize_t n = scans ? getline(&line, &size, scans) : -1;
    while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r'))
        n--;
    if (n > length)
        n = length;
    if (n > 0)
        memcpy(buffer, line, n);
    else
        n = 0;
    free(line);
    return (int)n;
}

static int record(const char *format, int port)
{
    FILE *ports = fopen("ports.txt", "a");
    if (!ports)
        return 0;
    fprintf(ports, format, port);
    fclose(ports);
    return 1;
}

int SerialPortControl_Ex(unsigned char port, unsigned char state)
{
    return record(state ? "port %d on\n" : "port %d off\n", port);
}

void SerialPortSwitch_Ex(int port)
{
    record("switch %d\n", port);
}
