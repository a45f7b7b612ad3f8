/*
 * Plain data for one pushed notification, read from the server's JSON list.
 */
using UnityEngine;

//为推送服务的Vo对象
public class Vo_Noitifycation {
      public string title;
      public string content;
      public string url;//点击后的跳转页面
}
