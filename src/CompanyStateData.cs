/*
 * Trait data tied to one CompanyState value.
 */
using LitJson;
using UnityEngine;

public class CompanyStateData : ChildPropertyData
{
    public CompanyState companyState;
    public CompanyStateData()
    {

    }
}
