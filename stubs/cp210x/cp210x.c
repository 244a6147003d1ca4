/*
 * Stand-in for Silicon Labs' CP210x Manufacturing and Runtime libraries
 * (CP210xManufacturing64bit.dll, CP210xRuntime64bit.dll), through which the program drives the
 * data/power switcher: a CP2102 USB bridge whose GPIO latch switches the meter between data and
 * power. The build places this one library under both names.
 *
 * It reports as many CP2102 devices as the environment variable CP210X_STANDIN_DEVICES says
 * (none when it is unset) and keeps each device's latch and configuration for the life of the
 * process. A handle points at the device's state, so the copy loaded as runtime library works on
 * the device that the copy loaded as manufacturing library opened.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define CP210x_SUCCESS           0x00
#define CP210x_INVALID_HANDLE    0x01
#define CP210x_INVALID_PARAMETER 0x02
#define CP210x_DEVICE_NOT_FOUND  0xFF

#define CP2102_PART_NUMBER 0x22
#define MAX_DEVICES 16
#define CONFIG_SIZE 1024
#define DEVICE_MAGIC 0x43503231u

struct device {
    uint32_t magic;
    int open;
    uint16_t latch;
    uint8_t config[CONFIG_SIZE];
};

static struct device devices[MAX_DEVICES];

static int device_count(void)
{
    const char *setting = getenv("CP210X_STANDIN_DEVICES");
    int count = setting ? atoi(setting) : 0;
    return count < 0 ? 0 : count > MAX_DEVICES ? MAX_DEVICES : count;
}

static struct device *opened(void *handle)
{
    struct device *device = handle;
    return device && device->magic == DEVICE_MAGIC && device->open ? device : NULL;
}

int CP210x_GetNumDevices(int *numDevices)
{
    *numDevices = device_count();
    return CP210x_SUCCESS;
}

int CP210x_Open(int deviceNum, void **handle)
{
    if (deviceNum < 0 || deviceNum >= device_count())
        return CP210x_DEVICE_NOT_FOUND;
    devices[deviceNum].magic = DEVICE_MAGIC;
    devices[deviceNum].open = 1;
    *handle = &devices[deviceNum];
    return CP210x_SUCCESS;
}

int CP210x_Close(void *handle)
{
    struct device *device = opened(handle);
    if (!device)
        return CP210x_INVALID_HANDLE;
    device->open = 0;
    return CP210x_SUCCESS;
}

int CP210x_GetPartNumber(void *handle, uint8_t *partNumber)
{
    if (!opened(handle))
        return CP210x_INVALID_HANDLE;
    *partNumber = CP2102_PART_NUMBER;
    return CP210x_SUCCESS;
}

int CP210x_GetConfig(void *handle, uint8_t *config, uint16_t length)
{
    struct device *device = opened(handle);
    if (!device)
        return CP210x_INVALID_HANDLE;
    if (length > CONFIG_SIZE)
        return CP210x_INVALID_PARAMETER;
    memcpy(config, device->config, length);
    return CP210x_SUCCESS;
}

int CP210x_SetConfig(void *handle, uint8_t *config, uint16_t length)
{
    struct device *device = opened(handle);
    if (!device)
        return CP210x_INVALID_HANDLE;
    if (length > CONFIG_SIZE)
        return CP210x_INVALID_PARAMETER;
    memcpy(device->config, config, length);
    return CP210x_SUCCESS;
}

int CP210xRT_ReadLatch(void *handle, uint16_t *latch)
{
    struct device *device = opened(handle);
    if (!device)
        return CP210x_INVALID_HANDLE;
    *latch = device->latch;
    return CP210x_SUCCESS;
}

/* Only the pins set in mask take their value from latch. */
int CP210xRT_WriteLatch(void *handle, uint16_t mask, uint16_t latch)
{
    struct device *device = opened(handle);
    if (!device)
        return CP210x_INVALID_HANDLE;
    device->latch = (device->latch & ~mask) | (latch & mask);
    return CP210x_SUCCESS;
}
