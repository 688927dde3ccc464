/*
 * Serializable records for audit-log entries and user accounts, plus the empty DAL base class that
 * ConfigDal derives from.
 */
using System;

namespace Meltetix.SecurityPolicy
{
	/// <summary>
	/// Declared without an access modifier, so it is internal and visible only inside this
	/// assembly, unlike UserInfo.
	/// </summary>
	[Serializable]
	class Log
	{
		/**
         * id
         */
		public int LogId { get; set; }
		/**
         * type
         */
		public int LogType { get; set; }  //1:用户的创建/修改/删除；2:据导出/打印
		/**
         * 描述
         */
		public string Action { get; set; }
		/**
         * 用户名
         */
		public string Username { get; set; }
		/**
         * 姓名
         */
		public string Fullname { get; set; }
		/**
         * 描述
         */
		public string Desc { get; set; }
		/**
         * 创建时间
         */
		public DateTime CreateAt { get; set; }

		public Log()
		{

		}
	}

	/// <summary>
	/// A plain account record. Type and Status are free strings with no checking here.
	/// </summary>
	[Serializable]
	public class UserInfo
	{
		/**
         * id
         */
		public int Id { get; set; }
		/**
         * 用户名
         */
		public string Username { get; set; }
		/**
         * 姓名
         */
		public string Fullname { get; set; }
		/**
         * 密码
         */
		public string Password { get; set; }
		/**
         * 职位
         */
		public string Position { get; set; }
		/**
         * 类型
         */
		public string Type { get; set; }
		/**
         * 状态
         */
		public string Status { get; set; }
		/**
         * 创建时间
         */
		public DateTime CreatedAt { get; set; }

		public UserInfo()
		{

		}
	}
}

namespace Meltetix.DAL
{
	/// <summary>
	/// Has no members. ConfigDal derives from it, so anything added here reaches ConfigDal as well.
	/// </summary>
	public class Base
	{
		public Base()
		{
		}

	}
}
