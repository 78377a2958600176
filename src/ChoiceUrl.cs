/*
 * Builds one ChoiceUrlsBO per entry of pChoices by turning the entry into a string key and reading
 * that key's sub-dictionary from res, so ChoicesUrls keeps the order of pChoices.
 */
using System.Collections;
using kayac;
using System.Collections.Generic;

public class ChoiceUrl
{
		private List<ChoiceUrlsBO> choicesBo = new List<ChoiceUrlsBO> ();

		public ChoiceUrl (IDictionary res, List<object> pChoices)
		{
				foreach (object v in pChoices) {
						string key = v.ToString ();
						IDictionary urls = (IDictionary)res [key];
						ChoiceUrlsBO bo = new ChoiceUrlsBO (urls);
						choicesBo.Add (bo);
				}
		}

		public List<ChoiceUrlsBO> ChoicesUrls {
				get {
						return choicesBo;
				}
				set {
						choicesBo = value;
				}
		}
}
