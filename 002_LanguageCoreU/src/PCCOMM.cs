/*
 * Drives a serial-port controller through the native PCOMM library. Start reads the port number
 * from COM.txt, opens and configures the port, and starts a background thread. That thread polls
 * for incoming bytes, groups them into 6- or 7-byte frames and passes each frame's hex text to
 * classifyReceiveMessage. Outgoing commands are built by getCommand with an XOR checksum and
 * written by comSendMessge. checkControllPlane starts a sequence in which replies trigger
 * follow-up commands and System.Threading.Timer polls, and most replies are reported through the
 * callback it stored. Replies are handled on the read thread, so that callback runs off Unity's
 * main thread.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System;

/// <summary>
/// 串口通讯
/// </summary>
public class PCCOMM : MonoBehaviour {
    /// <summary>
    /// Every outgoing frame built by getCommand starts with head, carries address second, and
    /// places tail just before the trailing checksum byte.
    /// </summary>
    private const byte head = 0x02;
    private const byte address = 32; //0x20

    private const byte tail = 0x03;

    /// <summary>
    /// 控制板返回
    /// </summary>
    private const string controllPlaneCanReceive = "0230200311";
    /// <summary>
    /// 检测到电机存在
    /// </summary>
    private const string existElectricMachine = "020230200313";
    /// <summary>
    /// 检测到电机不存在
    /// </summary>
    private const string notExistelectricMachine = "020230220311";
    /// <summary>
    /// 电机转动一圈
    /// </summary>
    private const string electricMachineCircle = "020230260315";
    /// <summary>
    /// 电机运行错误
    /// </summary>
    private const string electricMachineError = "020230270314";
    /// <summary>
    /// 掉货板正常
    /// </summary>
    private const string outGoodsPlaneNormal = "02301230340327";
    /// <summary>
    /// 掉货板错误
    /// </summary>
    private const string outGoodsPlaneError = "02301130340324";
    /// <summary>
    /// 无货掉落
    /// </summary>
    private const string notGoodsOut = "02301430300325";
    /// <summary>
    /// 有货掉落
    /// </summary>
    private const string goodsOut = "02301430310324";

    /// <summary>
    /// BIT_8 is the mode value passed to sio_ioctl in Start and sio_open_COM.
    /// </summary>
    private const byte BIT_8 = 3;     // 8 位字节
    private const byte STOP_1 = 0;    // 1 个停止位
    private const byte P_NONE = 0;    // 校验位 none

    /// <summary>
    /// Set by checkControllPlane from the two channel characters. They are reused by the type 0x27
    /// command sent when the drop-check board replies normal, so they must be set before that reply
    /// arrives.
    /// </summary>
    public byte commandPara_0;
    public byte commandPara_1;

    /// <summary>
    /// Runs dalravex_sio_read. It is marked as a background thread and is aborted in OnDestroy.
    /// </summary>
    private System.Threading.Thread read;

    /// <summary>
    /// 通道
    /// </summary>
    public Int32 electricMachineCom = 2;

    /// <summary>
    /// Hex text of the last complete frame, written on the read thread.
    /// </summary>
    private string receiveData = string.Empty;
    /// <summary>
    /// 接受数据
    /// </summary>
    private List<int> list = new List<int>();

    /// <summary>
    /// 读取成功标识
    /// </summary>
    private bool complete = false;

    /// <summary>
    /// Checksum of the most recently built command; each getCommand call overwrites it.
    /// </summary>
    private byte ck;

    /// <summary>
    /// 接受的负号类型
    /// </summary>
    private ReceiveMessType receiveMessage = ReceiveMessType.none;

    /// <summary>
    /// Native PCOMM entry points, each keyed by the port number. Code here treats a zero sio_ioctl
    /// result as success.
    /// </summary>
    [DllImport("PCOMM", EntryPoint = "sio_open")]
    private static extern Int32 sio_open(Int32 port);

    [DllImport("PCOMM", EntryPoint = "sio_close")]
    private static extern Int32 sio_close(Int32 port);

    [DllImport("PCOMM", EntryPoint = "sio_ioctl")]
    private static extern Int32 sio_ioctl(Int32 port, Int32 baud, Int32 mode);

    [DllImport("PCOMM", EntryPoint = "sio_read")]
    private static extern Int32 sio_read(Int32 port, out string buf, Int32 len);

    /// <summary>
    /// Returns one received character as an int; the read loop keeps only its low byte.
    /// </summary>
    [DllImport("PCOMM", EntryPoint = "sio_getch")]
    private static extern Int32 sio_getch(Int32 port);

    [DllImport("PCOMM", EntryPoint = "sio_write")]
    private static extern Int32 sio_write(Int32 port, byte[] buf, Int32 len);

    /// <summary>
    /// The read loop queries this every 10 ms and treats a positive result as characters waiting.
    /// </summary>
    [DllImport("PCOMM", EntryPoint = "sio_iqueue")]
    private static extern Int32 sio_iqueue(Int32 port);


    [DllImport("PCOMM", EntryPoint = "sio_flush")]
    private static extern Int32 sio_flush(Int32 port, Int32 func);

    [DllImport("PCOMM", EntryPoint = "sio_putb_x")]
    private static extern Int32 sio_putb_x(Int32 port, byte[] buf, Int32 len, Int32 tick);

    [DllImport("PCOMM", EntryPoint = "sio_linput")]
    private static extern Int32 sio_linput(Int32 port, byte[] buf, Int32 len, Int32 term);

    /// <summary>
    /// A missing COM.txt makes LoadFile return null, so indexing it throws, and a malformed first
    /// line makes the parse throw. Both cases, like a nonzero sio_ioctl status, end with the COM
    /// selection panel being opened with the system's port names.
    /// </summary>
    void Start() {
        try {
            //获取配置的串口
            List<string> strList = LoadFile(Application.streamingAssetsPath, "COM.txt");
            // The first line must hold a colon followed by the port number, e.g. "COM:3" gives 3.
            // short.Parse throws for text that is not a whole number in the short range.
            electricMachineCom = short.Parse(strList[0].Split(':')[1]);
            //打开通道
            sio_open(electricMachineCom);
            //初始化及读串口变量
            int status = sio_ioctl(electricMachineCom, 12, BIT_8);
            if (status == 0) {
                read = new Thread(() => {
                    dalravex_sio_read(electricMachineCom);
                });
                // A background thread does not keep the process alive after the application quits.
                read.IsBackground = true;
                read.Start();
            }
            else {
                MainManager.Instance.resourceManager.reqDownTime(2, null, () => {
                    MainManager.Instance.mainUIManager.OpenCOMSelectPanel(GetPortCOMName(), electricMachineCom);
                }, 1f);
            }
        }
        catch (Exception x) {
            Debug.Log(x.Message);
            MainManager.Instance.resourceManager.reqDownTime(2, null, () => {
                MainManager.Instance.mainUIManager.OpenCOMSelectPanel(GetPortCOMName(), electricMachineCom);
            }, 1f);
        }
    }

    /// <summary>
    /// Returns the file's lines in order, or null when File.OpenText throws. Start relies on its
    /// catch block to handle the null case.
    /// </summary>
    private List<string> LoadFile(string path, string name) {
        StreamReader sr = null;
        try {
            sr = File.OpenText(path + "//" + name);
        }
        catch {
            return null;
        }
        string line;
        List<string> strList = new List<string>();
        while ((line = sr.ReadLine()) != null) {
            strList.Add(line);
        }
        sr.Close();
        return strList;
    }

    /// <summary>
    /// 关闭业务
    /// </summary>
    void OnDestroy() {
        // The polling thread is stopped and the timer disposed before the port is closed, so
        // neither reads from nor writes to a closed port afterwards.
        if (read != null)
            read.Abort();
        if (threadTimer != null)
            threadTimer.Dispose();
        dalravex_sio_close(electricMachineCom);
    }

    /// <summary>
    /// 打开通道
    /// </summary>
    /// <param name="com"></param>
    private int dalravex_sio_open(int com) {
        return sio_open(com);
    }

    /// <summary>
    /// 关闭通道
    /// </summary>
    /// <param name="com"></param>
    private int dalravex_sio_close(int com) {
        return sio_close(com);
    }

    /// <summary>
    /// 向通道写入字节
    /// </summary>
    /// <param name="port"></param>
    /// <param name="buf"></param>
    /// <param name="len"></param>
    private int dalravex_sio_write(int com, byte[] data, int len) {
        // Writes data.Length bytes; the len argument is not used.
        int ls_in_byte_cnt = sio_write(com, data, data.Length);
        return ls_in_byte_cnt;
    }

    /// <summary>
    /// 读取通道中的字符
    /// </summary>
    /// <param name="port"></param>
    private void dalravex_sio_read(int com) {
        // Runs for the thread's lifetime. Every 10 ms it checks the input queue, and once anything
        // is waiting it reads byte by byte with sio_getch until one frame is complete, then
        // returns to polling.
        while (true) {
            Thread.Sleep(10);//多次测试每次间隔10毫秒较好
                             //查询队列中为接收的字符数
            int char_cnt = dalravex_sio_iqueue(com);
            if (char_cnt > 0) {
                //未收齐数据
                while (true) {
                    //从通道中读取有效字符
                    int temp_rec = sio_getch(com);
                    byte ls_rec_byte = (byte)temp_rec;
                    // Bytes 0xFC and 0x00 are dropped and not counted toward a frame.
                    if (ls_rec_byte != 0xFC && ls_rec_byte != 0x00) {
                        //接收到第7位时
                        if (list.Count == 5 && list[list.Count - 1] == tail) {
                            list.Add(temp_rec);
                            complete = true;
                        }
                        else {
                            list.Add(temp_rec);
                            if (list.Count == 7) {
                                complete = true;
                            }
                        }
                        if (complete) {
                            //将数据传给路由事件
                            byte[] receiveBytes = new byte[list.Count];
                            for (int i = 0; i < list.Count; i++) {
                                receiveBytes[i] = (byte)list[i];
                            }

                            // Two uppercase hex digits per byte, so a 6-byte frame becomes a
                            // 12-character string for the switch in classifyReceiveMessage.
                            receiveData = byteToHexStr(receiveBytes);

                            classifyReceiveMessage(receiveData);

                            //清空当前缓冲区
                            list.Clear();
                            complete = false;
                            break;
                        }
                    }
                }
            }
        }
    }

    private int dalravex_sio_iqueue(int com) {
        return sio_iqueue(com);
    }

    private int dalravex_sio_flush(int port, int func) {
        return sio_flush(port, func);
    }

    /// <summary>
    /// 数据解析
    /// </summary>
    /// <param name="commandType"></param>
    /// <param name="commandPara_0"></param>
    /// <param name="commandPara_1"></param>
    public void comSendMessge(byte _commandType, byte _commandPara_0, byte _commandPara_1) {
        try {
            // The port is flushed with function code 2 before every write. Exceptions from
            // building or writing are logged and not rethrown to the caller.
            dalravex_sio_flush(electricMachineCom, 2);

            byte[] sendData = getCommand(head, address, _commandType, tail, _commandPara_0, _commandPara_1);
            dalravex_sio_write(electricMachineCom, sendData, sendData.Length);
        }
        catch (Exception x) {
            Debug.Log(x.Message);
        }
    }

    /// <summary>
    /// 转化string
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public string byteToHexStr(byte[] bytes) {
        // Returns an empty string for null input; for {0x02, 0x1A} it returns "021A".
        string returnStr = string.Empty;
        if (bytes != null) {
            for (int i = 0; i < bytes.Length; i++) {
                returnStr += bytes[i].ToString("X2");
            }
        }
        return returnStr;
    }

    /// <summary>
    /// 将hex字符串转换成byte
    /// </summary>
    /// <param name="hexString"></param>
    /// <returns></returns>
    public byte strToToHexByte(string hexString) {
        // Parses only the first two characters as hex, after removing spaces, and ignores the
        // rest. A one-character string is parsed alone, so "21" gives 0x21 and "5" gives 0x05.
        // Non-hex characters make Convert.ToByte throw.
        if (hexString.Length > 1) {
            hexString = hexString.Replace(" ", "");
            byte returnBytes = Convert.ToByte(hexString.Substring(0, 2), 16);
            return returnBytes;
        }
        else {
            return Convert.ToByte(hexString.Substring(0, 1), 16);
        }
    }

    /// <summary>
    /// 异或
    /// </summary>
    private byte xof(params byte[] hex) {
        // XORs all bytes and returns 0xFF for null or empty input. The result goes through a hex
        // string and back via strToToHexByte, which yields the same byte because an XOR of bytes
        // stays within 0xFF. For example, 0x35 becomes "35" and then 0x35, and 5 becomes "5" and
        // then 0x05.
        if (hex != null && hex.Length > 0) {
            int x = hex[0];
            for (int i = 1; i < hex.Length; i++) {
                x = x ^ hex[i];
            }
            return strToToHexByte(Convert.ToString(x, 16));
        }
        else
            return 0xFF;
    }
    /// <summary>
    /// 组装指令
    /// </summary>
    /// <param name="_head"></param>
    /// <param name="_address"></param>
    /// <param name="_commandType"></param>
    /// <param name="_tail"></param>
    /// <param name="_commandPara_0"></param>
    /// <param name="_commandPara_1"></param>
    /// <returns></returns>
    private byte[] getCommand(byte _head, byte _address, byte _commandType, byte _tail, byte _commandPara_0 = 0, byte _commandPara_1 = 0) {
        // Zero parameter bytes are left out of both the frame and the checksum: (0, 0) gives 5
        // bytes and (0, p1) gives 6. Any other pair gives 7 bytes with both kept, even if p1 is
        // zero.
        if (_commandPara_0 == 0 && _commandPara_1 == 0) {
            ck = xof(_head, _address, _commandType, _tail);
            return new byte[] { _head, _address, _commandType, _tail, ck };
        }
        else if (_commandPara_0 == 0) {
            ck = xof(_head, _address, _commandType, _tail, _commandPara_1);
            return new byte[] { _head, _address, _commandType, _commandPara_1, _tail, ck };
        }
        else {
            // The checksum covers head, address, type, both parameters and tail. For example, type
            // 0x14 with 0x30, 0x30 gives 02 20 14 30 30 03 35, because
            // 0x02^0x20^0x14^0x03^0x30^0x30 = 0x35.
            ck = xof(_head, _address, _commandType, _tail, _commandPara_0, _commandPara_1);
            return new byte[] { _head, _address, _commandType, _commandPara_0, _commandPara_1, _tail, ck };
        }
    }

    /// <summary>
    /// 定时检查有没有海卖出成功
    /// </summary>
    /// <param name="obj"></param>
    void checkOutGoods(System.Object obj) {
        // Timer callback, scheduled once 2000 ms after a motor-circle reply. The goodsOut or
        // notGoodsOut reply to it stops the timer.
        byte commandType = 0x14;
        byte commandPara_0 = 0x30;
        byte commandPara_1 = 0x30;
        comSendMessge(commandType, commandPara_0, commandPara_1);
    }

    void checkRunStatus(System.Object obj) {
        // Zero parameters make getCommand send the 5-byte form. The timer calls this every second
        // until a reply stops it.
        byte commandPara_0 = 0x00;
        byte commandPara_1 = 0x00;
        byte commandType = 0x20;
        comSendMessge(commandType, commandPara_0, commandPara_1);
    }

    /// <summary>
    /// Starts false and is set true by a goodsOut reply; it selects which branch checkControllPlane
    /// takes.
    /// </summary>
    private bool isOutGooded;
    private Action<string, ReceiveMessType> command_callback = delegate { };
    /// <summary>
    /// Static, so shared by every PCCOMM instance. Failure replies set it true and success replies
    /// set it false.
    /// </summary>
    static bool error = false; 
    /// <summary>
    /// Holds the current poll timer. Replies stop it with Change(-1, -1), which disables it without
    /// disposing it, and OnDestroy disposes it.
    /// </summary>
    private System.Threading.Timer threadTimer;
    private static Dictionary<string, int> jm;

    /// <summary>
    /// 检查设备是否都ok啦
    /// </summary>
    /// <param name="channel"></param>
    public void checkControllPlane(string channel, Action<string, ReceiveMessType> callback) {
        // When isOutGooded is set, the drop-check board is queried first (type 0x10 with 0x30,
        // 0x34), and its reply continues the sequence in classifyReceiveMessage. Otherwise type
        // 0x27 is sent with the channel bytes and run-status polling starts at once.
        print(channel);
        if (isOutGooded) {
            print(channel + "isoutgood true");
            error = false;
            command_callback = callback;
            // channel needs at least two characters, each a hex digit. Each is prefixed with '2'
            // and parsed, so "13" stores 0x21 and 0x23; a shorter string throws from Substring.
            string channelX = channel.Substring(0, 1);
            string channelY = channel.Substring(1, 1);
            commandPara_0 = strToToHexByte(2 + "" + channelX);
            commandPara_1 = strToToHexByte(2 + "" + channelY);
            //与机器通信
            byte commandType = 0x10;
            byte sendPara_0 = 0x30;
            byte sendPara_1 = 0x34;
            comSendMessge(commandType, sendPara_0, sendPara_1);
        } else {
            print(channel + "isoutgood false");
            byte commandType = 0x27;
            command_callback = callback;
            string channelX = channel.Substring(0, 1);
            string channelY = channel.Substring(1, 1);
            commandPara_0 = strToToHexByte(2 + "" + channelX);
            commandPara_1 = strToToHexByte(2 + "" + channelY);
            comSendMessge(commandType, commandPara_0, commandPara_1);
            receiveMessage = ReceiveMessType.outGoodsPlaneStatusNormal;
            // Polls run status every second until a reply stops the timer. Any earlier timer is
            // disposed before being replaced here.
            if (threadTimer != null) {
                threadTimer.Dispose();
            }
            threadTimer = new System.Threading.Timer(checkRunStatus, null, 1000, 1000);
        }
    }

    /// <summary>
    /// 检查机器是否在运行
    /// </summary>
    /// <param name="obj"></param>
    void checkMachineIsRunCircle(System.Object obj) {
        byte commandType = 0x28;
        comSendMessge(commandType, commandPara_0, commandPara_1);
    }

    /// <summary>
    /// Static text of the last reported reply: a description followed by the raw hex, passed to the
    /// callback.
    /// </summary>
    private static string status = string.Empty;

    /// <summary>
    /// 根据接收的状态进行相应的操作
    /// </summary>
    /// <param name="receiveStr"></param>
    void classifyReceiveMessage(string receiveStr) {
        // Called on the read thread once per complete frame.
        if (receiveStr == null) {
            return;
        }
        // Each case constant is the full hex text of one frame, checksum included, so a reply
        // matches only if every byte is identical. Any other text falls to default.
        switch (receiveStr) {
            #region 防掉货检查板状态
            case outGoodsPlaneNormal:
                // Drop-check board normal: send type 0x27 with the channel bytes saved by
                // checkControllPlane and poll run status every second. status still holds the text
                // left by the previous reply, or is empty on first use.
                byte commandType = 0x27;
                comSendMessge(commandType, commandPara_0, commandPara_1);
                receiveMessage = ReceiveMessType.outGoodsPlaneStatusNormal;
                threadTimer = new System.Threading.Timer(checkRunStatus, null, 1000, 1000);
                // Until checkControllPlane sets command_callback, a frame reaches an empty one.
                command_callback(status, receiveMessage);
                break;
            case outGoodsPlaneError:
                //防掉货检查板错误，或者未连接
                if (threadTimer != null) {
                    // Change(-1, -1) stops further polls without disposing, so a later case can
                    // still replace the timer.
                    threadTimer.Change(-1, -1);
                }
                receiveMessage = ReceiveMessType.outGoodsPlaneStatusError;
                print("掉货检测板错误");
                status = "掉货检测板板错误" + receiveStr;
                command_callback(status, receiveMessage);
                error = true;
                break;
            #endregion

            #region 电机运行状态
            case electricMachineError:
                //电机未接或者错误
                if (threadTimer != null) {
                    threadTimer.Change(-1, -1);
                }
                receiveMessage = ReceiveMessType.electricMachineRunStatusError;

                print("电机未接或者错误");
                status = "电机未接或者错误" + receiveStr;
                error = true;
                command_callback(status, receiveMessage);
                break;
            case notExistelectricMachine:
                //电机不存在
                if (threadTimer != null) {
                    threadTimer.Change(-1, -1);
                }
                receiveMessage = ReceiveMessType.electricMachineNoExist;

                print("电机不存在");
                status = "电机不存在" + receiveStr;
                command_callback(status, receiveMessage);
                error = true;
                break;
            // Motor present while polling: only logged. The timer keeps polling and no callback is
            // made.
            case existElectricMachine:
                //电机存在
                print("正在转动");
                break;
            // Motor finished a turn: stop run-status polling and schedule one checkOutGoods call
            // after 2000 ms. A period of -1 means the call does not repeat.
            case electricMachineCircle:
                if (threadTimer != null) {
                    threadTimer.Change(-1, -1);
                }
                receiveMessage = ReceiveMessType.electricMachineRunStatusNormal;
                status = "电机转动了一圈" + receiveStr;
                print("电机转动了一圈");
                threadTimer = new System.Threading.Timer(checkOutGoods, null, 2000, -1);
                command_callback(status, receiveMessage);
                error = false;
                break;
            #endregion

            #region 是否有货掉落
            case notGoodsOut:
                //没有货掉就出
                if (threadTimer != null) {
                    threadTimer.Change(-1, -1);
                }
                receiveMessage = ReceiveMessType.notOutGoods;

                print("无货掉落");
                status = "无货掉落" + receiveStr;
                command_callback(status, receiveMessage);
                error = true;
                break;
            case goodsOut:
                //有货掉啦
                if (threadTimer != null) {
                    threadTimer.Change(-1, -1);
                }
                receiveMessage = ReceiveMessType.outGoods;

                print("已经掉货");
                status = "已经掉货" + receiveStr;
                error = false;
                // Set before the callback, so a callback that calls checkControllPlane again takes
                // the drop-check branch.
                isOutGooded = true;
                command_callback(status, receiveMessage);
                break;
            #endregion

            // Any frame not matching a constant stops polling. It is reported with receiveMessage
            // none and a status of "error" plus the hex.
            default:
                if (threadTimer != null) {
                    threadTimer.Change(-1, -1);
                }
                receiveMessage = ReceiveMessType.none;
                status = "error" + receiveStr;
                print(status);
                error = true;
                command_callback(status, receiveMessage);
                break;
        }
    }

    /// <summary>
    /// Switches to port intValue: closes the current port, then opens and configures the new one. A
    /// zero status starts a new read thread; otherwise the COM selection panel reopens. Unlike
    /// Start, exceptions here are not caught.
    /// </summary>
    public void sio_open_COM(Int32 intValue) {
        dalravex_sio_close(electricMachineCom);
        electricMachineCom = intValue;
        //打开通道
        sio_open(electricMachineCom);
        //初始化及读串口变量
        int status = sio_ioctl(electricMachineCom, 12, BIT_8);
        if (status == 0) {
            read = new Thread(() => {
                dalravex_sio_read(electricMachineCom);
            });
            read.IsBackground = true;
            read.Start();
        }
        else {
            MainManager.Instance.mainUIManager.OpenCOMSelectPanel(GetPortCOMName(), electricMachineCom);
        }
        print(status);
    }

    /// <summary>
    /// 获取所有端口
    /// </summary>
    /// <returns></returns>
    private string[] GetPortCOMName() {
        // Returns null both when no ports exist and when SerialPort.GetPortNames throws, so the
        // panel receives null rather than an empty array.
        try {
            string[] ports = SerialPort.GetPortNames();
            if (ports == null || ports.Length == 0) {
                return null;
            }
            else {
                return ports;
            }
        }
        catch {
        }
        return null;
    }
}
