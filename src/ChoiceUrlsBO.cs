/*
 * Holds four link strings, read from the "ios", "android", "amazon" and "web" keys of the given
 * dictionary, each converted through PJUtility.getString. The virtual properties let callers read
 * or replace each one, and subclasses override them.
 */
using System.Collections;
using kayac;

public class ChoiceUrlsBO
{
		private string ios;
	
		private string android;
	
		private string amazon;
	
		private string web;

		public ChoiceUrlsBO (IDictionary res)
		{
				ios = PJUtility.getString (res ["ios"]);
				android = PJUtility.getString (res ["android"]);
				amazon = PJUtility.getString (res ["amazon"]);
				web = PJUtility.getString (res ["web"]);
		}

		public virtual string Ios {
				get {
						return ios;
				}
				set {
						this.ios = value;
				}
		}


		public virtual string Android {
				get {
						return android;
				}
				set {
						this.android = value;
				}
		}


		public virtual string Amazon {
				get {
						return amazon;
				}
				set {
						this.amazon = value;
				}
		}


		public virtual string Web {
				get {
						return web;
				}
				set {
						this.web = value;
				}
		}
}
