/*
 * Plain profile record for a signed-in user. It is serializable so that JsonUtility can fill each
 * public field from the JSON key with the same name.
 */
using System;
using UnityEngine;

[Serializable]
public class User
{
    public int authType;
    public string userId;
    public string username;
    public string displayName;
    public string firstName;
    public string middleName;
    public string lastName;
    public string email;
    public string birthday;
    public int gender;
    public string profileLink;
    public string profilePhoto;
    public string authCode;
    public bool isValid;
}
