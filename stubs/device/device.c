/* Stand-in for the phone's native layer, which NativeBridge calls through [DllImport("__Internal")];
 * Game.dll.config maps those calls to this library. A desktop sends no SMS, has no rotation and is not
 * paused. Billing answers unpaid: a purchase charges nothing and records nothing as bought. */
#include <stdio.h>

void _SMSsend(const char *number, const char *text, int count)
{
    printf("SMS to %s: %s (%d)\n", number, text, count);
    fflush(stdout);
}

int _unpause(void) { return 0; }

int _checkRotation(void) { return 0; }

int _back(void) { return 0; }

int _Send(void)
{
    printf("send\n");
    fflush(stdout);
    return 0;
}

void _purchaseItem(const char *item, const char *a, const char *b)
{
    printf("purchase of %s %s %s: unpaid\n", item, a, b);
    fflush(stdout);
}
