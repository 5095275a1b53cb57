/*
 * A company name tagged with its CharactorSort category.
 */
using LitJson;
using UnityEngine;

public class CompanyNameData
{
    public CharactorSort charactorSort;
    public string name;

    public CompanyNameData()
    {

    }
}
