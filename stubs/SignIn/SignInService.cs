// Stand-in for the platform's player sign-in service: every sign-in succeeds at once.
using System;
using UnityEngine;

public static class SignInService
{
    public static void Authenticate(Action<bool> onDone)
    {
        Debug.Log("Sign-in: signed in");
        onDone(true);
    }
}
