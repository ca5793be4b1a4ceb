/*
 * Drives the site over HTTP the way a browser would, for tests. Get and SignIn load pages. Click
 * and PostBack read the current page's inputs, selects and textareas into a field dictionary,
 * apply overrides and send it as a urlencoded POST. Every request shares one cookie container.
 * Send stores the final status, URL and HTML in public fields, which the form helpers then parse,
 * so a page must be loaded before any post.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests.Web
{
	/// <summary>A browser-like HTTP session against the running site: keeps cookies, follows redirects, posts forms back.</summary>
	public class WebSession
	{
		readonly CookieContainer cookies = new CookieContainer();
		/// <summary>
		/// SiteUrl must be an absolute URI, because the relative paths passed to Get resolve
		/// against it.
		/// </summary>
		readonly Uri baseUrl = new Uri(ConfigurationManager.AppSettings["SiteUrl"]);

		public string Html;
		public Uri Url;
		public int Status;

		public string Get(string path)
		{
			return Send(new Uri(baseUrl, path), null);
		}

		/// <summary>Posts the last page's form back; fields override form values (a null value removes the field).</summary>
		public string PostBack(string eventTarget, IDictionary<string, string> fields = null)
		{
			var form = ReadForm();
			// A null target is sent as an empty string, which is what Click relies on.
			form["__EVENTTARGET"] = eventTarget ?? "";
			if (fields != null)
				foreach (var field in fields)
				{
					// Keys may be short ids. An input with id "ctl00_Main_EmailTextbox" matches
					// the key "EmailTextbox" and is posted under its real name.
					var name = ResolveName(field.Key);
					if (field.Value == null) form.Remove(name); else form[name] = field.Value;
				}
			var action = Regex.Match(Html, @"<form[^>]*\saction=""([^""]*)""", RegexOptions.IgnoreCase);
			// With no action attribute the form posts to the current URL; a relative action
			// resolves against it.
			var target = action.Success ? new Uri(Url, WebUtility.HtmlDecode(action.Groups[1].Value)) : Url;
			var body = string.Join("&", form.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value ?? "")));
			return Send(target, body);
		}

		public string Click(string buttonIdOrName, IDictionary<string, string> fields = null)
		{
			var tag = FindTag(buttonIdOrName);
			var all = fields == null ? new Dictionary<string, string>() : new Dictionary<string, string>(fields);
			// ReadForm skips submit inputs, so only the clicked button's name and value are sent.
			all[Attr(tag, "name") ?? buttonIdOrName] = Attr(tag, "value") ?? "";
			return PostBack(null, all);
		}

		public string SignIn(string email, string password)
		{
			Get("Default.aspx");
			return Click("LoginInButton", new Dictionary<string, string> { { "EmailTextbox", email }, { "PasswordTextbox", password } });
		}

		string Send(Uri url, string body)
		{
			// Follows at most 10 redirects; after that it returns the last body, even if that body
			// is itself a redirect.
			for (int hop = 0; hop < 10; hop++)
			{
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.CookieContainer = cookies;
				request.AllowAutoRedirect = false;
				if (body != null)
				{
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					var bytes = Encoding.UTF8.GetBytes(body);
					using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
				}
				HttpWebResponse response;
				try { response = (HttpWebResponse)request.GetResponse(); }
				catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
				using (response)
				{
					Status = (int)response.StatusCode;
					Url = url;
					using (var reader = new StreamReader(response.GetResponseStream())) Html = reader.ReadToEnd();
					var location = response.Headers["Location"];
					if (Status < 300 || Status >= 400 || location == null) return Html;
					url = new Uri(url, location);
					// A redirect is followed as a GET without the posted body.
					body = null;
				}
			}
			return Html;
		}

		static readonly Regex TagRegex = new Regex(@"<(input|select|textarea)\b[^>]*>", RegexOptions.IgnoreCase);

		static string Attr(string tag, string name)
		{
			if (tag == null) return null;
			// Matches double- or single-quoted values only; an unquoted attribute returns null.
			var m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
			return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
		}

		string FindTag(string key)
		{
			var tags = TagRegex.Matches(Html).Cast<Match>().Select(m => m.Value).ToList();
			// An exact name match wins. Otherwise the id must equal the key or end with "_" plus
			// the key.
			return tags.FirstOrDefault(t => Attr(t, "name") == key)
				?? tags.FirstOrDefault(t => Attr(t, "id") == key || (Attr(t, "id") ?? "").EndsWith("_" + key));
		}

		string ResolveName(string key)
		{
			return Attr(FindTag(key), "name") ?? key;
		}

		Dictionary<string, string> ReadForm()
		{
			var form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
			{
				string tag = m.Value, name = Attr(tag, "name"), type = (Attr(tag, "type") ?? "text").ToLowerInvariant();
				if (name == null || type == "submit" || type == "button" || type == "image" || type == "reset") continue;
				// Unchecked checkboxes and radios are left out; checked ones without a value send
				// "on".
				if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, @"\schecked\b", RegexOptions.IgnoreCase)) continue;
				form[name] = Attr(tag, "value") ?? (type == "checkbox" || type == "radio" ? "on" : "");
			}
			foreach (Match m in Regex.Matches(Html, @"(<select\b[^>]*>)(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				var name = Attr(m.Groups[1].Value, "name");
				var options = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().Select(o => o.Value).ToList();
				// With no selected option the first option is used; a select with no options adds
				// nothing.
				var chosen = options.FirstOrDefault(o => Regex.IsMatch(o, @"\sselected\b", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
				if (name != null && chosen != null) form[name] = Attr(chosen, "value") ?? "";
			}
			foreach (Match m in Regex.Matches(Html, @"(<textarea\b[^>]*>)(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				var name = Attr(m.Groups[1].Value, "name");
				// Leading line breaks after the opening tag are dropped, as browsers do.
				if (name != null) form[name] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
			}
			return form;
		}
	}
}
