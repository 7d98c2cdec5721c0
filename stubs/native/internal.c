/*
 * Stands in for the iOS "__Internal" plug-in the game calls through DllImport (UIHeroStrikeManager:
 * isCanRate, rateWithTip; UI_MainCanvas and Push: getShowGameInfo; Push: jumpPushGame). There is
 * no App Store, alert view or cross-promotion service here: each function prints what it was asked
 * to standard output and answers plainly. A rating can always be asked for (isCanRate answers
 * true), and the rating tip counts as shown once printed (rateWithTip answers true). Built into
 * lib__Internal.so by stubs/Stubs.csproj. C# bool marshals as a 4-byte int, hence int below.
 */
#include <stdio.h>

static const char *text(const char *s)
{
    return s ? s : "(null)";
}

int isCanRate(void)
{
    printf("[native stand-in] isCanRate() -> true\n");
    fflush(stdout);
    return 1;
}

int rateWithTip(const char *message, const char *btnYes, const char *btnNO)
{
    printf("[native stand-in] rateWithTip: \"%s\" [%s] [%s] -> shown\n", text(message), text(btnYes), text(btnNO));
    fflush(stdout);
    return 1;
}

void getShowGameInfo(const char *language)
{
    printf("[native stand-in] getShowGameInfo(\"%s\"): no promotion service here, nothing is sent back\n", text(language));
    fflush(stdout);
}

void jumpPushGame(const char *gameId)
{
    printf("[native stand-in] jumpPushGame(\"%s\"): no store page can be opened here\n", text(gameId));
    fflush(stdout);
}
