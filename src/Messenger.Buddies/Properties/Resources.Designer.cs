namespace Messenger.Buddies.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Messenger.Buddies.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Bitmap AboutImage
		{
			get
			{
				object obj = ResourceManager.GetObject("AboutImage", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static string Buddies
		{
			get
			{
				return ResourceManager.GetString("Buddies", resourceCulture);
			}
		}

		internal static global::System.Drawing.Bitmap Buddy_Key
		{
			get
			{
				object obj = ResourceManager.GetObject("Buddy_Key", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Buddy_NoKey
		{
			get
			{
				object obj = ResourceManager.GetObject("Buddy_NoKey", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap bullet_ball_glass_blue
		{
			get
			{
				object obj = ResourceManager.GetObject("bullet_ball_glass_blue", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap bullet_ball_glass_green
		{
			get
			{
				object obj = ResourceManager.GetObject("bullet_ball_glass_green", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap bullet_ball_glass_green_orange
		{
			get
			{
				object obj = ResourceManager.GetObject("bullet_ball_glass_green_orange", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap bullet_ball_glass_red
		{
			get
			{
				object obj = ResourceManager.GetObject("bullet_ball_glass_red", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap bullet_ball_glass_white
		{
			get
			{
				object obj = ResourceManager.GetObject("bullet_ball_glass_white", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap bullet_ball_glass_yellow
		{
			get
			{
				object obj = ResourceManager.GetObject("bullet_ball_glass_yellow", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Edit
		{
			get
			{
				object obj = ResourceManager.GetObject("Edit", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Exit
		{
			get
			{
				object obj = ResourceManager.GetObject("Exit", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Icon Messenger
		{
			get
			{
				object obj = ResourceManager.GetObject("Messenger", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap MessengerPng
		{
			get
			{
				object obj = ResourceManager.GetObject("MessengerPng", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap PinkBack
		{
			get
			{
				object obj = ResourceManager.GetObject("PinkBack", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
	}
}
