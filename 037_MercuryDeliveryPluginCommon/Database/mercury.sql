-- The Mercury database tables the delivery plug-in SDK reads and writes (through DBInterface):
-- settings (name/value pairs, e.g. Report_Tracking_Type) and the orders whose report completion is recorded.
create table if not exists settings (name varchar(64) primary key, value varchar(256));
create table if not exists orders (order_id varchar(8) primary key, reports_performed varchar(1), report_time timestamp);
