/*
 * Room lobby panel. It sends list, create, enter and leave requests through TCPProtocol, and
 * receives room lists through the dispatcher it registers with in Start. Room lists are mapped
 * onto buttons by button name. A click looks up the room id from that name, sends an enter request
 * and remembers the id for a later leave.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class RoomPanel : MonoBehaviour
{
    public InputField roomnameInput;

    public GameObject grid;

    public GameObject[] btnRoomArray;

    private string roomName;

    /// <summary>
    /// Starts at 101, so LeaveRoom sends 101 if no room button was clicked first.
    /// </summary>
    public ulong m_uRoomID = 101;

    public List<Cmd.UserRoomListRoomCmd_CS.RoomInfo> roomList = new List<Cmd.UserRoomListRoomCmd_CS.RoomInfo>();

    /// <summary>
    /// Keyed by button GameObject name. If two buttons share a name, the later room overwrites the
    /// earlier one.
    /// </summary>
    public Dictionary<string, ulong> roomDic = new Dictionary<string, ulong>();

    // Use this for initialization
    void Start()
    {
        // Registration is what routes UserRoomListRoomCmd_CS replies to OnRoomList.
        TCPProtocol.Instance.Dispatcher.Register(this);
    }

    /// <summary>The room list's answer: each room on a button, in order; buttons beyond the list are hidden.</summary>
    [GALLERA.Net.Execute]
    public void OnRoomList(Cmd.UserRoomListRoomCmd_CS cmd)
    {
        roomList = cmd.roomList;
        roomDic.Clear();
        for (int i = 0; i < btnRoomArray.Length; i++)
        {
            // Example: with 5 buttons and 3 rooms, buttons 0–2 are shown and mapped, and buttons
            // 3–4 are hidden.
            btnRoomArray[i].SetActive(i < roomList.Count);
            if (i < roomList.Count)
                roomDic[btnRoomArray[i].name] = roomList[i].roomId;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region UImethods 
    public void RoomBtnClick(GameObject go)
    {
        Debuger.Log(go.name);
        // Clicks on buttons that are hidden or not mapped send nothing.
        if (roomDic.ContainsKey(go.name))
        {
            ulong roomId = roomDic[go.name];
            Cmd.UserEnterRoomCmd_C cmd = new Cmd.UserEnterRoomCmd_C();
            cmd.roomId = roomId;
            // Stored so LeaveRoom names the room that was last entered.
            m_uRoomID = roomId;
            Debuger.Log("enter room id is " + roomId);
            TCPProtocol.Instance.SendJsonObject(cmd);
        }
    }


    public void ReqRoomList()
    {
        Cmd.UserRoomListRoomCmd_CS cmd = new Cmd.UserRoomListRoomCmd_CS();
        TCPProtocol.Instance.SendJsonObject(cmd);
    }

    public void CrateRoom()
    {
        Cmd.UserCreateRoomCmd_C cmd = new Cmd.UserCreateRoomCmd_C();
        // roomName is set only by OnEnterRoomName, so it is null until that has run.
        cmd.name = roomName;
        TCPProtocol.Instance.SendJsonObject(cmd);
    }

    public void TestFrameClick()
    {
        Cmd.TestFrame cmd = new Cmd.TestFrame();
        cmd.test = "恭喜你，帧同步消息正常了！！！！";
        // Goes out through the frame-sync send path instead of SendJsonObject.
        TCPProtocol.Instance.SendFrameJsonObject(cmd);
    }

    public void LeaveRoom()
    {
        Cmd.UserLeaveRoomCmd_C cmd = new Cmd.UserLeaveRoomCmd_C();
        cmd.roomId = m_uRoomID;
        TCPProtocol.Instance.SendJsonObject(cmd);
    }

    public void OnEnterRoomName()
    {
        roomName = roomnameInput.text;
        Debuger.Log("room Name is" + roomnameInput.text);

    }

    #endregion 
}
