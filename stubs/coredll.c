/* Stand-in for the device's coredll.dll, of which Form1 calls SipShowIM alone. There it shows (1)
   or hides (0) the soft input panel; a desktop has none, so this shows nothing and reports success. */
int SipShowIM(int dwFlag)
{
	(void)dwFlag;
	return 1;
}
