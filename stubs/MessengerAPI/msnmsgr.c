/* Stand-in for the Windows Live Messenger process (msnmsgr.exe): it only stays running until it is ended. */
#include <unistd.h>

int main(void)
{
	for (;;)
	{
		pause();
	}
}
