/*
 * Extends the module-load exception with a second, nested exception that happened after the
 * primary one, which stays in InnerException. ToString lays out both exceptions in one block from
 * a fixed template, and serialization carries the nested exception alongside the base data.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace ModuleSupport
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception m_NestedException;

		public Exception NestedException
		{
			get
			{
				return this.m_NestedException;
			}
			set
			{
				this.m_NestedException = value;
			}
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads back under the same key that GetObjectData writes; renaming only one of the
			// two keys breaks round-tripping.
			this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			this.NestedException = nestedException;
		}

		public override string ToString()
		{
			string primaryText;
			if (this.InnerException != null)
			{
				primaryText = this.InnerException.ToString();
			}
			else
			{
				primaryText = string.Empty;
			}
			string nestedText;
			if (this.NestedException != null)
			{
				nestedText = this.NestedException.ToString();
			}
			else
			{
				nestedText = string.Empty;
			}
			// Template slots are filled in order with runtime type, message, primary text and
			// nested text; a null becomes an empty string, so a missing exception leaves an empty
			// section between its markers.
			return string.Format(formatString, new object[]
			{
				base.GetType(),
				(base.Message != null) ? base.Message : string.Empty,
				primaryText,
				nestedText
			});
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", this.NestedException, typeof(Exception));
		}
	}
}
