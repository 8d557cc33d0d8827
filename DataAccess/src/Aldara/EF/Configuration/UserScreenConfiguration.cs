/*
 * Maps UserScreen, the link between a user and a screen, to the UserScreens table with a generated
 * Id key and required UserId and ScreenId foreign keys, then seeds screen access for users 1 and
 * 2.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DataAccess.Aldara.EF.Configuration;

public class UserScreenConfiguration : IEntityTypeConfiguration<UserScreen>
{
	public void Configure(EntityTypeBuilder<UserScreen> builder)
	{
		builder
			.ToTable("UserScreens")
			.Property(e => e.Id).HasColumnName("Id").ValueGeneratedOnAdd().HasColumnOrder(0).IsRequired();
		builder.HasKey(e => e.Id);

		builder.Property(e => e.UserId).HasColumnName("UserId").HasColumnOrder(1).IsRequired();

		builder.Property(e => e.ScreenId).HasColumnName("ScreenId").HasColumnOrder(2).IsRequired();

		builder.HasOne(o => o.User)
			.WithMany(o => o.UserScreens)
			.HasForeignKey(o => o.UserId)
			.HasPrincipalKey(o => o.Id);

		builder.HasOne(o => o.Screen)
			.WithMany(o => o.UserScreen)
			.HasForeignKey(o => o.ScreenId)
			.HasPrincipalKey(o => o.Id);


		List<UserScreen> data = new();
		// Each screen is seeded for both users: index i gives id -(i+1) for user 1 and -(i+201)
		// for user 2, so index 0 yields -1 and -201.
		for (int i = 0; i < ScreensContainer.ScreenList.Length; i++)
		{
			data.Add(new(-i - 1, 1, ScreensContainer.ScreenList[i].Id));
			data.Add(new(-i - 1 - 200, 2, ScreensContainer.ScreenList[i].Id));
		}

		builder.HasData(data);
	}
}
