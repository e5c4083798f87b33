/*
 * Builds User objects from JSON text, including a fixed sample user.
 */
using UnityEngine;

public class UserUtils
{

    public static User parseUser(string json)
    {
        // Null or empty input returns null, not an empty User.
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        return JsonUtility.FromJson<User>(json);
    }

    public static User GetTestUser()
    {
        // accessToken has no matching field and is ignored. middleName, birthday and profileLink
        // are absent, so they keep their defaults.
        string json = "{\"accessToken\":\"YOUR_ACCESS_TOKEN\",\"authCode\":\"YOUR_AUTH_CODE\",\"authType\":1,\"displayName\":\"Test Player\",\"email\":\"test.player@mail.example\",\"firstName\":\"Test\",\"gender\":-1,\"isValid\":true,\"lastName\":\"Player\",\"profilePhoto\":\"https://graph.facebook.com/100000000000000/picture?type\\u003dlarge\",\"userId\":\"100000000000000\",\"username\":\"Test Player\"}";
        return parseUser(json);
    }
}
