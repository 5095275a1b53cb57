// Stand-in for the app-signature check: it compares the signature of the installed package with the
// publisher's certificate. Neither exists here, so the check always refuses.
public static class SignatureVerify
{
    public static bool IsCorrect()
    {
        return false;
    }
}
