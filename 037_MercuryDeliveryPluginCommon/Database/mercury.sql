-- The Mercury database tables the delivery plug-in SDK reads and writes (through DBInterface):
-- settings (name/value pairs, e.g. Report_Tracking_Type) and the orders whose report completion is recorded.
create table if not exists settings (name varchar(64) primary key, value varchar(256));
create table if not exists orders (order_id varchar(8) primary key, reports_performed varchar(1), report_time timestamp);
-- The orders power view's (041) grid state of each user, behind the stored procedures it calls through FileActions.
create schema if not exists dbo;
create table if not exists dbo.users_gridstate (user_id int primary key, grid_state text);
create or replace procedure dbo.up_users_gridstate_get_by_userid(userid int) language sql as $$ select grid_state from dbo.users_gridstate where user_id = userid $$;
create or replace procedure dbo.up_users_gridstate_set_by_userid(userid int) language sql as $$ insert into dbo.users_gridstate (user_id) values (userid) on conflict (user_id) do nothing $$;
