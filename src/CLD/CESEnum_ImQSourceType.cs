namespace CLD
{
    public enum CESEnum_ImQSourceType
    {
        /// <summary>
        /// Values 0 to 8 and 10 to 24; 9 has no member.
        /// </summary>
        autoCmd = 0, // 自动执行业务
        ruleMessageApply = 1, // 自动调用规则用户RMD
        wfBack = 2, // 功能办理退回
        wfTodo = 3, // 功能发送
        wfDeadLine = 4, // 功能超期
        afterImLogin = 5, // 实时聊天客户端存取好的消息通知数据库的自动执行业务进行消息发送
        afterImLogout = 6, // 实时聊天客户端存取好的消息通知数据库的自动执行业务进行消息发送
        onlineUsers = 7,   // 传送在线用户信息到实时通讯数据库

        imMsg = 8, // 2023.12.12
        // 2024.4.22 以下为ES5实时聊天功能发送状态码到实时聊天数据库处理。

        imAlreadyLogin = 10, // 单点登录
        imLoginSucc = 11, // 登录成功
        imAddContact = 12, // 有人加为好友
        imRemoveContact = 13, // 好友被删除  
        imFileWillSend = 14, // 发送文件 ，对方是否愿意接收
        imFileAcceptRec = 15, // 对方愿意接收
        imFileRefuseRec = 16, // 对方拒绝接收
        imFileSend = 17, // 发送中
        imFileCancel = 18, // 传送取消 
        imDisconnect = 19, // 断开连接

        /// <summary>
        /// caseFill, regAudit, smartRmd and autoCommitErr are sent by modWebService as reminders.
        /// </summary>
        caseFill = 20, // 2024.8.1 表单填报

        regAudit = 21, // 2024.8.1 用户审核通知

        smartRmd = 22, // 2024.8.1 智能提醒

        autoCommitErr = 23, // 2024.12.2 自动流程提交错误

        Test = 24, // cImq.ToMsgInfo 以TaskId作为SourceId

    }
}
