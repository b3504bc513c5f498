using UnityEngine;
using Xunit;

public class shops : play {
	[Fact]
	public void bank_lends_and_the_next_frame_offers_repayment() {
		save(("money", 1000));
		start("bank", "camera=playerConfig", "bank");
		run("wait 0");
		click("借款5W还款6W,5天期限");
		Assert.Equal(51000, i("money"));
		Assert.Equal(60000, i("loan"));
		Assert.Equal(5, i("loanDay"));
		run("wait 0");
		Assert.True(shown("还款1W"));
	}
}
