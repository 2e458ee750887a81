// Stand-in for the PayBuild billing SDK. This is NOT the real library and takes no payment: every
// Pay answers "Fail", unless a test has called TestOnlyAnswerNextPaySuccess just before. It never
// grants anything itself; the game's callbacks decide what a result means.
using System;
using UnityEngine;

namespace PayBuild
{
    public class PayBuildPayManage
    {
        public static readonly PayBuildPayManage Instance = new PayBuildPayManage();

        static bool nextPaySucceeds;

        static PayBuildPayManage()
        {
            EngineHost.Resetting += () => nextPaySucceeds = false;
        }

        /// <summary>For tests only: the next Pay (just that one) answers "Success".</summary>
        public static void TestOnlyAnswerNextPaySuccess()
        {
            nextPaySucceeds = true;
        }

        /// <summary>Calls callback at once with "Fail", or "Success" once after the test-only call.</summary>
        public void Pay(int id, Action<string> callback)
        {
            string result = nextPaySucceeds ? "Success" : "Fail";
            nextPaySucceeds = false;
            callback(result);
        }
    }
}
