using System;

/// <summary>
/// The server's answer of type "donation": the top donor.
/// </summary>
[Serializable]
public class DonationData
{
    public string name;
    public long money;
}
