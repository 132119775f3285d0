namespace CLD
{
    /// <summary>
    /// 实时聊天服务要调用程序功能编号
    /// </summary>
    public enum CESEnum_IMesop
    {
        /// <summary>
        /// Implicit numbering from 0; new members must go at the end to keep stored values.
        /// </summary>
        esopNone,
        esopLogin,
        esopLogout,
        esopSubmitWi,
        esopDelWi,
        esopSchChange, // 周期或计划调整
        esopSesTerminate, // 客户端主动断开，终止会话
        esopServiceStop, // 服务因故终止
        esopSessionTimeout, // 服务器扫描判定长时间没反馈，判定为超时退出，关闭对应会话
        esopTerminateIP, // 封掉IP


        /// <summary>
        /// Follows esopTerminateIP, so its value is 10.
        /// </summary>
        esopUntreadWi, // 按理长出来的新的实例，还没有办理人，服务器端实时检查
        esopRuleMessageApply, // 自动调用规则用户RMD实时消息发送
        esopImMsg, // 即时消息通知 2023.12.12
        esopFw, // 指纹消息通知 20240522
    }
}
