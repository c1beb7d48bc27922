using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The reconnect event: NetMgr.OnNetReConnectSucceed sends it by name
// (ECoreEventType.EID_ReConnectSucceed, formerly EventDefine.OnNetReConnectSucceed), and
// ProtoKingdomMgr listens to it by the bare number 24. Outside the kingdom scene its handler
// takes itself off the bus, which is what this test watches.
public class EventMgrTests
{
    [Fact]
    public void KingdomReconnectListenerOnNumber24GetsTheNamedReconnectEvent()
    {
        // ReConnect_Event reads SceneMgr.Instance.Cur_Scene; the city scene is the default.
        FieldInfo instance = typeof(SceneMgr).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
        object running = instance.GetValue(null); // the started game's, if another test started it
        SceneMgr scene = new GameObject("SceneMgr").AddComponent<SceneMgr>();
        instance.SetValue(null, scene);
        try
        {
            Assert.Equal(Scene_Type.Scene_City, SceneMgr.Instance.Cur_Scene);

            // The same registration as ProtoKingdomMgr.EnterMapInfoRequest makes after its request:
            // AddEventListener<int>(24, ReConnect_Event).
            int others = ListenerCount(24); // listeners of a game started by another test (its map's reconnect listeners go too)
            var kingdom = new ProtoKingdomMgr();
            var handler = (EventMgr.CoreEventDelegate<int>)System.Delegate.CreateDelegate(
                typeof(EventMgr.CoreEventDelegate<int>), kingdom,
                typeof(ProtoKingdomMgr).GetMethod("ReConnect_Event", BindingFlags.NonPublic | BindingFlags.Instance));
            EventMgr.Instance.AddEventListener<int>(24, handler);
            int calls = 0;
            EventMgr.CoreEventDelegate<int> after = e => calls++;
            EventMgr.Instance.AddEventListener<int>(24, after);
            Assert.Equal(others + 2, ListenerCount(24));

            // What NetMgr.OnNetReConnectSucceed sends first.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_ReConnectSucceed, 1));

            // The kingdom listener got the event and removed itself during the dispatch; the listener
            // added after it was still called once.
            Assert.False(Listens(24, handler));
            Assert.True(Listens(24, after));
            Assert.Equal(1, calls);

            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_ReConnectSucceed, 1));
            Assert.Equal(2, calls);
            EventMgr.Instance.RemoveEventListener<int>(24, after);
            Assert.False(Listens(24, after));
        }
        finally
        {
            instance.SetValue(null, running);
            Object.DestroyImmediate(scene.gameObject);
        }
    }

    private static bool Listens(int eventId, System.Delegate handler)
    {
        var listeners = (Dictionary<int, List<System.Delegate>>)typeof(EventMgr)
            .GetField("m_Listeners", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(EventMgr.Instance);
        return listeners.ContainsKey(eventId) && listeners[eventId].Contains(handler);
    }

    private static int ListenerCount(int eventId)
    {
        var listeners = (IDictionary)typeof(EventMgr)
            .GetField("m_Listeners", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(EventMgr.Instance);
        return listeners.Contains(eventId) ? ((ICollection)listeners[eventId]).Count : 0;
    }
}
